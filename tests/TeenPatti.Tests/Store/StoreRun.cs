using System;
using System.IO;
using BranoVex.Config;
using GameServer.Handlers;
using TeenPatti.Tests.Settings;
using TeenPatti.Tests.Table;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Store
{
    /// <summary>
    /// The program as the host starts it against the game-server stand-in in this process, with the store of the
    /// server's settings (its packs, signing key and bonus codes) but no sale or daily reward unless a test sets them,
    /// short table timings, and billing that answers "not paid" until the test pays.
    /// </summary>
    public static class StoreRun
    {
        public static GameRun Start(Action<StoreSettings> store = null, Action<BranoVexConfig> client = null, int seed = 1,
            bool videoCached = false)
        {
            BillingStandIn.Reset();
            PokktManager.Reset();
            PokktManager.VideoCached = videoCached;
            UniWebView.LoadError = null;
            var run = new GameRun();
            Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "tp-store-" + Guid.NewGuid().ToString("N"));
            run.StartServer(0, settings =>
            {
                settings.Seed = seed;
                settings.BotDelayMs = 200;
                settings.FirstTurnDelayMs = 500;
                settings.StartDelayMs = 1000;
                settings.NextRoundDelayMs = 1500;
                if (store != null)
                {
                    store(settings.Store);
                }
            });
            Launch(run, client);
            return run;
        }

        /// <summary>Starts the program (again) and waits for the lobby of the logged-in player.</summary>
        public static void Launch(GameRun run, Action<BranoVexConfig> client = null)
        {
            Engine.Reset();
            var config = (BranoVexConfig) Resources.Load("Config/BranoVexConfig", typeof(BranoVexConfig));
            config.NetworkConfig.Local.Port = config.NetworkConfig.Dev.Port = config.NetworkConfig.Production.Port = run.Server.Port;
            if (client != null)
            {
                client(config);
            }
            HostScene.Log = line => { };
            HostScene.Build();
            Assert.True(Engine.RunUntil(() => run.Server.Sessions.Length == 1 && run.Server.Sessions[0].Player != null
                && Shown("ViewCommonLobby/LabelDisplayName") && TableRun.Label("LabelDisplayName") == TableRun.Me(run).Name, 20), "no lobby:\n" + run.Show());
        }

        /// <summary>Quits the program as the player would, then starts it again.</summary>
        public static void Restart(GameRun run)
        {
            Engine.Quit();
            Launch(run);
        }

        public static bool Shown(string path)
        {
            return HostConsole.Find(path, out _) != null;
        }

        /// <summary>Opens the store from the lobby's buy-chips button.</summary>
        public static void OpenStore(GameRun run)
        {
            run.Click("ElementButtonBuyChips");
            Assert.True(run.WaitFor("ViewPopupIAP", 10), "no store:\n" + run.Show() + string.Join("\n", Engine.Exceptions));
        }

        /// <summary>Closes the store; the popups queued behind it open then.</summary>
        public static void CloseStore(GameRun run)
        {
            run.Click("ViewPopupIAP/ElementButtonCancel");
            Assert.True(run.WaitGone("ViewPopupIAP", 5));
        }
    }
}
