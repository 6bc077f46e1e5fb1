using System;
using System.IO;
using System.Linq;
using GameServer;
using TeenPatti.Tests.Settings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TeenPatti.Tests.Table
{
    /// <summary>
    /// The program as the host starts it (HostScene), against the game-server stand-in in this process with short table
    /// timings and a seeded deck (the bots play the same moves for the same cards), in the lobby.
    /// </summary>
    public static class TableRun
    {
        /// <summary>An element of the open lobby.</summary>
        public const string LobbyMenu = "ViewCommonLobby/SubViewMenu";

        public static GameRun Start(int seed, int bots = 3, Action<ServerSettings> configure = null)
        {
            Prime31.FacebookStandIn.Reset();
            var run = new GameRun();
            Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "tp-table-" + Guid.NewGuid().ToString("N"));
            run.StartServer(0, settings =>
            {
                settings.Seed = seed;
                settings.BotsPerTable = bots;
                settings.ActionTimeMs = 20000;
                settings.FirstTurnDelayMs = 500;
                settings.BotDelayMs = 200;
                settings.StartDelayMs = 1000;
                settings.NextRoundDelayMs = 1500;
                settings.SideShowTimeMs = 20000;
                if (configure != null)
                {
                    configure(settings);
                }
            });
            run.Launch();
            return run;
        }

        public static GameServer.Player Me(GameRun run)
        {
            return run.Server.Sessions.Single().Player;
        }

        /// <summary>Clicks a lobby tile and waits for the table view with the player seated.</summary>
        public static void Sit(GameRun run, params string[] clicks)
        {
            foreach (var click in clicks)
            {
                run.Click(click);
            }
            Assert.True(run.WaitFor("ViewGameTable/ElementMyPlayerHud", 20), "not seated:\n" + run.Show());
        }

        /// <summary>Waits until the action bar is up: the player's turn.</summary>
        public static void MyTurn(GameRun run)
        {
            Assert.True(run.WaitFor("ElementActionBetBar/ElementButtonPack", 30), "no turn:\n" + run.Show());
        }

        /// <summary>The text of the active label at path, null when there is none.</summary>
        public static string Label(string path)
        {
            var element = HostConsole.Find(path, out _);
            return element == null ? null : element.GetComponent<Text>().text;
        }

        public static bool Interactable(string path)
        {
            return HostConsole.Find(path, out _).GetComponent<Button>().interactable;
        }

        /// <summary>Whether the local player's cards lie face up (the card views' face-up groups are shown).</summary>
        public static bool MyCardsFaceUp()
        {
            var cards = GameObject.Find("ElementMyPlayingCards").GetComponentsInChildren<Transform>(true)
                .Where(t => t.name == "GroupFaceUp").Take(3).ToArray();
            return cards.Length == 3 && cards.All(t => t.gameObject.activeInHierarchy);
        }

        public static bool Logged(GameRun run, string start)
        {
            lock (run.ServerLog)
            {
                return run.ServerLog.Any(l => l.StartsWith(start));
            }
        }

        public static bool WaitLogged(GameRun run, string start, float seconds)
        {
            return Engine.RunUntil(() => Logged(run, start), seconds);
        }
    }
}
