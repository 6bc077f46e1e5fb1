/*
 * Runs settings, help, rating, back-key and reconnect behaviour through the whole program with
 * GameRun and TableRun. Toggles and labels are read by HostConsole path, and short paths such as
 * "ToggleSound" are used once the settings popup is known to be open. The settings choices must
 * survive Restart against the same server, and the table test compares Handheld.Vibrations across
 * turns. The rating test sets GamesPlayed on the server's player and restarts. The reconnect test
 * stops the server and starts it again on its port, timing the popups with Engine.Run.
 */
using System.Linq;
using TeenPatti.Tests.Table;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TeenPatti.Tests.Settings
{
    /// <summary>
    /// Settings, help, rating and the back key through the whole program (J27, J28, J29, B16), and
    /// connection keeping (B2).
    /// </summary>
    public class SettingsJobTests
    {
        static bool IsOn(string path)
        {
            // Throws if the element is missing or has no Toggle.
            return HostConsole.Find(path, out _).GetComponent<Toggle>().isOn;
        }

        static string Label(string path)
        {
            return HostConsole.Find(path, out _).GetComponent<Text>().text;
        }

        [Fact]
        public void SettingsTogglesAreRememberedAfterARestartAndSupportMailsThePlayersIds()
        {
            using (var run = GameRun.Start())
            {
                // Read before the restart so the support mail can be checked against it.
                var playerId = run.Server.Sessions.Single().Player.Id;
                run.Click("ElementSettingsButton");
                Assert.True(run.WaitFor("ViewPopupSettingsMenu/ToggleSound", 5));
                // All three toggles start on, since each run gets a PlayerPrefs folder of its own.
                Assert.True(IsOn("ToggleSound") && IsOn("ToggleChat") && IsOn("ToggleVibrate"));
                run.Click("ToggleSound");
                run.Click("ToggleChat");
                run.Click("ToggleVibrate");

                run.Click("ButtonSupport");
                // Single: the support button must open exactly one URL, the mail.
                var mail = Engine.OpenedURLs.Single();
                Assert.StartsWith("mailto:support@example.com?subject=", mail);
                // The body text is URL-escaped inside the mailto link, so the escaped form is
                // searched for.
                Assert.Contains(System.Uri.EscapeDataString("Player Id: " + playerId), mail);
                Assert.Contains(System.Uri.EscapeDataString("Device Id: " + SystemInfo.deviceUniqueIdentifier), mail);

                // The three toggles turned off above must come back off after the restart.
                run.Restart();
                run.Click("ElementSettingsButton");
                Assert.True(run.WaitFor("ViewPopupSettingsMenu/ToggleSound", 5));
                Assert.False(IsOn("ToggleSound") || IsOn("ToggleChat") || IsOn("ToggleVibrate"));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void HowToPlayOpensFromTheLobbysHelpAndTileAndFromSettingsAndTheBackKeyClosesIt()
        {
            using (var run = GameRun.Start())
            {
                run.Click("ElementHelpButton");
                Assert.True(run.WaitFor("ViewPopupHowToPlay/ScrollParent", 5));
                // The back key closes the how-to-play popup.
                HostConsole.Execute("back");
                Assert.True(run.WaitGone("ViewPopupHowToPlay", 3));

                run.Click("ElementSettingsButton");
                run.Click("ViewPopupSettingsMenu/ButtonHelp");
                Assert.True(run.WaitFor("ViewPopupHowToPlay/ScrollParent", 5));
                // Help in settings replaces the settings popup.
                Assert.True(run.WaitGone("ViewPopupSettingsMenu", 3));
                run.Click("ViewPopupHowToPlay/ElementButtonClose");
                Assert.True(run.WaitGone("ViewPopupHowToPlay", 3));
                run.Click("ViewCommonLobby/ButtonHowToPlay");
                Assert.True(run.WaitFor("ViewPopupHowToPlay/ScrollParent", 5));
                run.Click("ViewPopupHowToPlay/ElementButtonClose");
                Assert.True(run.WaitGone("ViewPopupHowToPlay", 3));

                // With no popup open, back in the lobby asks for confirmation.
                HostConsole.Execute("back");
                Assert.True(run.WaitFor("ViewPopupConfirmation", 3));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void TheTableMenuOpensSettingsWhoseVibrateAndChatTogglesTakeEffectAndHowToPlay()
        {
            using (var run = TableRun.Start(seed: 12))
            {
                var vibrations = Handheld.Vibrations;
                TableRun.Sit(run, "ButtonPlayNow");
                TableRun.MyTurn(run);
                // Reaching the player's turn vibrates once while vibrate is on.
                Assert.Equal(vibrations + 1, Handheld.Vibrations);

                run.Click("ElementBackButton");
                run.Click("ElementButtonSettings");
                Assert.True(run.WaitFor("ViewPopupSettingsMenu/ToggleSound", 5));
                run.Click("ToggleVibrate");
                run.Click("ToggleChat");
                run.Click("ViewPopupSettingsMenu/ElementButtonClose");
                Assert.True(run.WaitGone("ViewPopupSettingsMenu", 3));
                run.Click("ElementButtonBlind");
                // The action bar going away shows the blind was played and the turn has passed.
                Assert.True(run.WaitGone("ElementActionBetBar/ElementButtonPack", 5));
                TableRun.MyTurn(run);
                // Still one more than at the start, so with vibrate off the second turn added no
                // vibration.
                Assert.Equal(vibrations + 1, Handheld.Vibrations);

                run.Click("ElementChatButton");
                Assert.True(run.WaitFor("ViewPopupConfirmation/LabelMessage", 5));
                // Chat was turned off above, so the chat button offers to turn it on; ButtonDeny
                // keeps it off.
                Assert.Equal("Chat is off in your settings. Turn it on?", Label("ViewPopupConfirmation/LabelMessage"));
                run.Click("ButtonDeny");

                run.Click("ElementBackButton");
                run.Click("ElementButtonHowToPlay");
                Assert.True(run.WaitFor("ViewPopupHowToPlay/ScrollParent", 5));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void TheRatingPopupWaitsForAPlayedGameAndRateNowOpensTheStorePage()
        {
            using (var run = GameRun.Start())
            {
                Engine.Run(2f);
                // No rating popup before any game has been played.
                Assert.False(run.WaitFor("ViewPopupRate", 1));
                // Set on the server's player; the restart below logs the client in again so it
                // sees the new count.
                run.Server.Sessions.Single().Player.GamesPlayed = 1;

                run.Restart();
                Assert.True(run.WaitFor("ViewPopupRate/ButtonRateNow", 5));
                run.Click("ViewPopupRate/ButtonRateNow");
                Assert.True(run.WaitGone("ViewPopupRate", 3));
                Assert.Contains("market://details?id=com.example.teenpatti", Engine.OpenedURLs);
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void WhenTheServerGoesAwayTheReconnectPopupShowsAfterItsDelayAndTheClientLogsInAgain()
        {
            using (var run = GameRun.Start())
            {
                var port = run.Server.Port;
                // A drop that ends before the popup is due leaves the next drop its popup.
                run.Server.Stop();
                // 7 s is less than the 13 s before the popup (5 s hold plus 8 s of retrying), so
                // no popup comes from this drop.
                Engine.Run(7f);
                var logins = run.Logged("<- CM_DEVICE_AUTH");
                run.StartServer(port);
                Assert.True(Engine.RunUntil(() => run.Logged("<- CM_DEVICE_AUTH") > logins, 10));
                // Another 7 s connected before the second drop; the first drop's time must not
                // count toward it.
                Engine.Run(7f);
                run.Server.Stop();
                // Stopping the server first shows a "Server restart" message.
                Assert.True(run.WaitFor("ViewPopupMessage/LabelTitle", 3));
                Assert.Equal("Server restart", Label("ViewPopupMessage/LabelTitle"));

                // Reconnecting is held for 5 s, then tried every 2 s; the popup comes 8 s into that.
                Engine.Run(12.5f);
                // At 12.5 s the title must not yet read "Connection lost"; by 13.5 s it must,
                // matching the 13 s worked out above.
                Assert.NotEqual("Connection lost", Label("ViewPopupMessage/LabelTitle"));
                Engine.Run(1f);
                Assert.Equal("Connection lost", Label("ViewPopupMessage/LabelTitle"));

                logins = run.Logged("<- CM_DEVICE_AUTH");
                // Same port, so the client's retries reach the new server and log in again.
                run.StartServer(port);
                Assert.True(Engine.RunUntil(() => run.Logged("<- CM_DEVICE_AUTH") > logins, 10));
                Assert.True(run.WaitGone("ViewPopupMessage", 5));
                Assert.True(run.WaitFor("ViewCommonLobby", 5));
            }
        }
    }
}
