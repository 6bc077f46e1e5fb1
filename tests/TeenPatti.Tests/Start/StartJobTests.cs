using System;
using System.IO;
using System.Linq;
using BranoVex.Config;
using GameServer;
using Prime31;
using TeenPatti.Tests.Settings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TeenPatti.Tests.Start
{
    /// <summary>
    /// The program from TeenPattiInjector to the lobby (J1-J4): guest and Facebook login, logout and the update check,
    /// through the host's scene against the game-server stand-in in this process.
    /// </summary>
    public class StartJobTests
    {
        /// <summary>
        /// A new temp folder per run means no data stored by an earlier test carries over. The
        /// update test passes toLobby false because its login is refused.
        /// </summary>
        static GameRun Start(Action<ServerSettings> configure = null, bool toLobby = true)
        {
            FacebookStandIn.Reset();
            var run = new GameRun();
            Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "tp-start-" + Guid.NewGuid().ToString("N"));
            run.StartServer(0, configure);
            run.Launch(toLobby);
            return run;
        }

        static string Label(string path)
        {
            // Throws if the element is missing; callers that race the view check Find first, as
            // WaitForLobbyOf does.
            return HostConsole.Find(path, out _).GetComponent<Text>().text;
        }

        static GameServer.Player Me(GameRun run)
        {
            // Single fails unless exactly one session exists. Its Player stays null when the login
            // is refused, which the update test checks.
            return run.Server.Sessions.Single().Player;
        }

        /// <summary>Waits until the lobby shows this player's name.</summary>
        static void WaitForLobbyOf(GameRun run, string name)
        {
            // The lobby path is tested before Label reads it, since Label would throw on a missing
            // element; the wait allows 20 seconds.
            Assert.True(Engine.RunUntil(() => HostConsole.Find("ViewCommonLobby/LabelDisplayName", out _) != null
                && Label("LabelDisplayName") == name, 20), "no lobby of " + name + ":\n" + run.Show());
        }

        [Fact]
        public void AGuestReachesTheLobbyWithTheServersChipsAndComesBackAsTheSamePlayer()
        {
            using (var run = Start())
            {
                var me = Me(run);
                WaitForLobbyOf(run, me.Name);
                // N0 adds group separators, so 10000 chips compare as "10,000".
                Assert.Equal(me.Chips.ToString("N0"), Label("ElementLabelChips"));
                Assert.Equal(me.Gold.ToString(), Label("ElementLabelGold"));
                Assert.Equal("Level 1", Label("LabelLevel"));

                run.Restart();
                Assert.True(Engine.RunUntil(() => run.Server.Sessions.Length == 1, 10));
                // The server hands back the very same Player object, so the relaunch logged in as
                // the same guest.
                Assert.Same(me, Me(run));
                WaitForLobbyOf(run, me.Name);
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void AfterAServerRestartTheSamePlayerLogsInAgainAndPlayNowSeatsIt()
        {
            using (var run = Start())
            {
                var name = Me(run).Name;
                var port = run.Server.Port;
                run.Server.Stop();
                Assert.True(run.WaitFor("ViewPopupMessage/LabelTitle", 3));
                Assert.Equal("Server restart", Label("ViewPopupMessage/LabelTitle"));
                // The count taken before the restart lets the poll detect a new login after the
                // reconnect.
                var logins = run.Logged("<- CM_DEVICE_AUTH");
                run.StartServer(port);
                Assert.True(Engine.RunUntil(() => run.Logged("<- CM_DEVICE_AUTH") > logins, 10), "no login after the restart");
                Assert.Equal(name, Me(run).Name);
                WaitForLobbyOf(run, name);
                TeenPatti.Tests.Table.TableRun.Sit(run, "ButtonPlayNow");
            }
        }

        [Fact]
        public void TheLobbysFacebookTileLogsInWithTheSignInToken()
        {
            using (var run = Start())
            {
                var guest = Me(run);
                // Clicked while the client logs in again after a drop, its request not answered yet.
                var port = run.Server.Port;
                run.Server.Stop();
                Engine.Run(3f);
                run.StartServer(port);
                // Exactly two device logins are expected: the first one and the reconnect.
                Assert.True(Engine.RunUntil(() => run.Logged("<- CM_DEVICE_AUTH") == 2, 10));
                FacebookStandIn.UserId = "555";
                Assert.Equal("", HostConsole.Click("ButtonFacebookConnect"));
                WaitForLobbyOf(run, "Facebook 555");
                // A Facebook login gives a different server Player than the guest.
                Assert.NotSame(guest, Me(run));
                Assert.Contains("<- CM_FACEBOOK_AUTH", run.ServerLog);
                Assert.Null(HostConsole.Find("ViewCommonLobby/ButtonFacebookConnect", out _));
            }
        }

        [Fact]
        public void LogoutReturnsToTheLoginViewWhoseGuestButtonLogsInAgain()
        {
            using (var run = Start())
            {
                var guest = Me(run);
                run.Click("ButtonFacebookConnect");
                WaitForLobbyOf(run, "Facebook " + FacebookStandIn.UserId);
                run.Click("ElementSettingsButton");
                run.Click("ViewPopupSettingsMenu/ButtonLogout");
                Assert.True(run.WaitFor("ViewConnectToFacebook/ElementGuestLogin", 20), run.Show());
                Assert.Null(HostConsole.Find("ViewCommonLobby", out _));

                run.Click("ElementGuestLogin");
                WaitForLobbyOf(run, guest.Name);
                Assert.Same(guest, Me(run));
            }
        }

        [Fact]
        public void AnOutOfDateClientIsAskedToUpdateAndTheButtonOpensTheStore()
        {
            var config = (BranoVexConfig)Resources.Load("Config/BranoVexConfig", typeof(BranoVexConfig));
            // A minimum version 10 above the client's configured version makes the server refuse
            // the login.
            using (var run = Start(settings => settings.MinVersion = config.AuthConfig.ClientVersion + 10, false))
            {
                Assert.True(run.WaitFor("ViewPopupConfirmation/LabelTitle", 10), run.Show());
                Assert.Equal("Update", Label("ViewPopupConfirmation/LabelTitle"));
                // No deny button: the update prompt cannot be dismissed.
                Assert.Null(HostConsole.Find("ViewPopupConfirmation/ButtonDeny", out _));
                // The server refuses the login (its popup waits behind the update's).
                Assert.True(Engine.RunUntil(() => run.Logged("-> SM_AUTH_RESPONSE") == 1, 5));
                Assert.Null(Me(run));
                HostConsole.Execute("back");
                Engine.Run(0.5f);
                // After back, no URL has been opened yet and the refused login's message can be
                // read.
                Assert.Empty(Engine.OpenedURLs);
                Assert.Equal("Login failed", Label("ViewPopupMessage/LabelTitle"));

                run.Click("ViewPopupMessage/ButtonConfirm");
                run.Click("ViewPopupConfirmation/ButtonConfirm");
                Assert.StartsWith("market://", Engine.OpenedURLs.Single());
                // After the store opens, the update prompt is still shown.
                Assert.True(run.WaitFor("ViewPopupConfirmation/ButtonConfirm", 1), run.Show());
            }
        }
    }
}
