using System;
using System.Collections.Generic;
using System.Linq;
using Calleza.Native;
using GameServer;
using GameServer.Handlers;
using Prime31;
using TeenPatti.Tests.Settings;
using TeenPatti.Tests.Table;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TeenPatti.Tests.Friends
{
    /// <summary>
    /// The program as the host starts it, logged in with Facebook, against the stand-in in this process: the known players
    /// of its settings.json are the friends (Friend One at a table, Two in the lobby, Three offline, Four at a full table;
    /// One and Four have invited the player).
    /// </summary>
    public static class FriendsRun
    {
        public static GameRun Start(Action<ServerSettings> configure = null)
        {
            FacebookStandIn.Reset();
            CallezaNativePlugin.Reset();
            var run = TableRun.Start(seed: 1, bots: 1, configure);
            run.Click("ButtonFacebookConnect");
            Assert.True(Engine.RunUntil(() => TableRun.Label("ViewCommonLobby/LabelDisplayName") == "Facebook 100001", 20), run.Show());
            return run;
        }

        public static KnownPlayerSetting Known(ServerSettings settings, string name)
        {
            return settings.KnownPlayers.Single(k => k.Name == name);
        }

        public static GameServer.Player ServerPlayer(GameRun run, string name)
        {
            return run.Server.Players.All().Single(p => p.Name == name);
        }

        /// <summary>The active rows of a pooled list under this element, in order.</summary>
        public static List<Transform> Rows(string content)
        {
            Assert.True(Engine.RunUntil(() => HostConsole.Find(content, out _) != null, 5), "no " + content + ":\n" + HostConsole.Show());
            var parent = HostConsole.Find(content, out _).transform;
            return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Where(r => r.gameObject.activeSelf).ToList();
        }

        /// <summary>One label of each active row; "" for a row whose label is hidden (the trailing empty row at a table).</summary>
        public static List<string> Column(string content, string label)
        {
            return Rows(content).Select(r => r.Find(label)).Select(l => l.gameObject.activeSelf ? l.GetComponent<Text>().text : "").ToList();
        }

        /// <summary>Clicks a button in the row whose label reads text, as the host clicks.</summary>
        public static void ClickInRow(string content, string label, string text, string button)
        {
            var row = Rows(content).Single(r => r.Find(label).GetComponent<Text>().text == text);
            var target = row.Find(button);
            Assert.True(target.gameObject.activeSelf, button + " hidden in the row of " + text);
            target.GetComponent<Button>().onClick.Invoke();
            Engine.Run(0.1f);
        }

        public static bool Shown(string content, string label, string text, string element)
        {
            return Rows(content).Single(r => r.Find(label).GetComponent<Text>().text == text).Find(element).gameObject.activeSelf;
        }

        /// <summary>Title and message of the open message popup, after which its OK closes it.</summary>
        public static string Message(GameRun run)
        {
            Assert.True(run.WaitFor("ViewPopupMessage/LabelMessage", 5), run.Show());
            var message = TableRun.Label("ViewPopupMessage/LabelTitle") + ": " + TableRun.Label("ViewPopupMessage/LabelMessage");
            run.Click("ViewPopupMessage/ButtonConfirm");
            Assert.True(run.WaitGone("ViewPopupMessage", 5));
            return message;
        }

        /// <summary>Waits until the player sits at the table where this friend sits.</summary>
        public static void SeatedWith(GameRun run, string friend)
        {
            Assert.True(run.WaitFor("ViewGameTable/ElementMyPlayerHud", 10), run.Show());
            var table = run.Server.Tables.Find(run.Server.Sessions.Single());
            Assert.Same(table, run.Server.Tables.Find(ServerPlayer(run, friend)));
            Assert.True(Engine.RunUntil(() => run.Show().Contains("ElementLabelName \"" + friend + "\""), 5), run.Show());
        }
    }
}
