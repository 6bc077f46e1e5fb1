/*
 * These tests play the table features end to end, each in a fresh TableRun whose seed fixes the
 * deal and so the bots' moves. A test sits through lobby clicks and acts through the bar or menus.
 * It then checks three kinds of state: the scene through HostConsole and Label, the server log
 * through Logged and WaitLogged, and server objects such as tables, seats and player chips and
 * exp. SeeAndChaal and LeaveByMenu are shared click sequences that expect the player's turn or a
 * seated table.
 */
using System.Linq;
using GameServer;
using TeenPatti.Tests.Settings;
using UnityEngine;
using Xunit;
using static TeenPatti.Tests.Table.TableRun;

namespace TeenPatti.Tests.Table
{
    /// <summary>
    /// The table jobs through the whole program: quick play and the variations (J5, J6), the seats (J9), a round
    /// (J10), side shows (J11), the result (J12), the table menu (J17) and the avatar/photo switch (J18).
    /// </summary>
    public class TableJobTests
    {
        [Fact]
        public void PlayNowSeatsThePlayerWithTheBotsAndShowListsTheSeats()
        {
            using (var run = TableRun.Start(seed: 1))
            {
                Sit(run, "ButtonPlayNow");
                Assert.True(Logged(run, Me(run).Name + " sits at Table 1 (TEENPATTI) in seat 0"));
                // The lookup by the single session yields the player's table, or null once the
                // player has left or failed to join.
                var table = run.Server.Tables.Find(run.Server.Sessions.Single());
                Assert.True(table.Config.isLimited);
                var show = run.Show();
                // Empty seats are null, so they are skipped before bots are picked out.
                foreach (var bot in table.Seats.Where(s => s != null && s.IsBot))
                {
                    Assert.Contains(bot.Player.Name, show);
                }
                Assert.True(Engine.RunUntil(() => Logged(run, "-> SM_GAME_START"), 10));
                MyTurn(run);
                // The player starts with 10000, and the limit table's boot of 100 is taken when
                // the round starts.
                Assert.Equal(10000 - 100, Me(run).Chips);
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void HighLimitAndEachVariationSeatThePlayerAtTheirOwnTable()
        {
            using (var run = TableRun.Start(seed: 2))
            {
                Sit(run, "ButtonHighLimit");
                var table = run.Server.Tables.Find(run.Server.Sessions.Single());
                Assert.False(table.Config.isLimited);
                Assert.Equal(TeenPatti.Game.TeenPattiGameType.TEENPATTI, table.Type);
            }
            // A fresh program each time: a guest's every third join asks to connect to Facebook first.
            var variations = new[] { "ButtonNormal", "Button4Card", "ButtonRoyal", "Button2Card", "ButtonMuflis" };
            // Each type name matches the variation button at the same index.
            var types = new[] { "TEENPATTI", "BEST_OF_FOUR", "ROYAL_TEENPATTI", "IMAGINE_ONE", "MUFLIS" };
            for (var i = 0; i < variations.Length; i++)
            {
                using (var run = TableRun.Start(seed: 2))
                {
                    // The first click opens the variation panel and the second picks the variation
                    // inside it.
                    Sit(run, "ButtonPlayVariation", variations[i]);
                    var table = run.Server.Tables.Find(run.Server.Sessions.Single());
                    Assert.Equal(types[i], table.Type.ToString());
                    Assert.True(table.Config.isLimited);
                    // Back in the lobby the panel is closed, and the tile's first click opens it again.
                    LeaveByMenu(run);
                    Assert.Null(HostConsole.Find("SubViewVariation/" + variations[i], out _));
                    run.Click("ButtonPlayVariation");
                    Assert.True(run.WaitFor("SubViewVariation/" + variations[i], 1), run.Show());
                }
            }
        }

        [Fact]
        public void WithoutChipsForTheBootTheJoinFailsAndThePlayerStaysInTheLobby()
        {
            using (var run = TableRun.Start(seed: 3))
            {
                // 50 chips is less than the 100 boot, so the server refuses the join.
                Me(run).Chips = 50;
                run.Click("ButtonPlayNow");
                Assert.True(WaitLogged(run, "-> SM_JOIN_GAME_FAILED", 10));
                // Running on after the failure shows that no seat or table view turns up late.
                Engine.Run(2);
                Assert.Null(run.Server.Tables.Find(run.Server.Sessions.Single()));
                Assert.Null(HostConsole.Find("ViewGameTable/ElementMyPlayerHud", out _));
            }
        }

        [Fact]
        public void SeeShowsMyCardsAndChaalBetsTwiceTheStake()
        {
            using (var run = TableRun.Start(seed: 4))
            {
                Sit(run, "ButtonPlayNow");
                MyTurn(run);
                Assert.False(MyCardsFaceUp());
                // The blind stake is 100, so the seen chaal of 200 is twice the stake.
                Assert.Equal("100", Label("ElementLabelBetAmountBlind"));
                var chips = Me(run).Chips;
                run.Click("ElementButtonSee");
                Assert.True(Engine.RunUntil(MyCardsFaceUp, 5), "cards still face down");
                Assert.True(Engine.RunUntil(() => Label("ElementActionBetBar/ElementLabelBetAmountChaal") == "200", 5), run.Show());
                run.Click("ElementButtonChaal");
                Assert.True(Engine.RunUntil(() => Me(run).Chips == chips - 200, 5));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void APauseAtTheTableEndsInTheLobbyOnResume()
        {
            using (var run = TableRun.Start(seed: 4))
            {
                Sit(run, "ButtonPlayNow");
                // A pause followed by a resume while seated is enough to send the player back to
                // the lobby, and the table view must be gone.
                Engine.SendApplicationPause(true);
                Engine.SendApplicationPause(false);
                Assert.True(run.WaitFor(LobbyMenu, 10), run.Show());
                Assert.Null(HostConsole.Find("ViewGameTable/ElementMyPlayerHud", out _));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void PackFoldsTheHandAndTheNextRoundDealsAgain()
        {
            using (var run = TableRun.Start(seed: 5))
            {
                Sit(run, "ButtonPlayNow");
                MyTurn(run);
                run.Click("ElementButtonPack");
                Assert.True(WaitLogged(run, "<- CM_FOLD", 5));
                Assert.True(run.WaitGone("ElementActionBetBar/ElementButtonPack", 5));
                // The count is at least 2 rather than exactly 2, so more rounds started by then do
                // not fail the wait.
                Assert.True(Engine.RunUntil(() => run.ServerLog.Count(l => l == "-> SM_GAME_START") >= 2, 60), "no second round");
                MyTurn(run);
                // Folding blind costs only the first boot, and the second round takes another:
                // 10000 - 100 - 100 = 9800.
                Assert.Equal(10000 - 200, Me(run).Chips);
            }
        }

        [Fact]
        public void ShowEndsTheRoundAndTheWinnerTakesThePot()
        {
            // With one bot, seat 0 is the player and seat 1 is the bot.
            using (var run = TableRun.Start(seed: 6, bots: 1))
            {
                Sit(run, "ButtonPlayNow");
                MyTurn(run);
                var table = run.Server.Tables.Find(run.Server.Sessions.Single());
                var me = table.Seats[0];
                var bot = table.Seats[1];
                run.Click("ElementButtonShow");
                Assert.True(WaitLogged(run, "TEENPATTI game 1 won by", 10));
                // The higher hand score decides the winner, so the expected log line and chip
                // totals follow the seeded deal.
                var iWon = me.Hand.Score > bot.Hand.Score;
                Assert.True(Logged(run, "TEENPATTI game 1 won by " + (iWon ? me : bot).Player.Name + " (300)"));
                // Boot 100 each, the blind show costs the stake: the pot is 300.
                Assert.Equal(iWon ? 10100 : 9800, me.Player.Chips);
                // The bot's figures imply a start of 5000: 4900 after losing its boot, or 5000 -
                // 100 + 300 = 5200 after winning.
                Assert.Equal(iWon ? 4900 : 5200, bot.Player.Chips);
                // The expected HUD text uses the same N0 group-separated formatting as the HUD
                // label.
                var chips = me.Player.Chips.ToString("N0");
                Assert.True(Engine.RunUntil(() => Label("ElementMyPlayerHud/ElementLabelChips") == chips, 5), Label("ElementMyPlayerHud/ElementLabelChips"));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void ASideShowAskedOfABotIsAnswered()
        {
            using (var run = TableRun.Start(seed: 7))
            {
                Sit(run, "ButtonPlayNow");
                MyTurn(run);
                SeeAndChaal(run);
                // The bots may end the round before the side-show button appears, so either
                // outcome stops the wait.
                Assert.True(Engine.RunUntil(() => HostConsole.Find("ElementActionBetBar/ElementButtonSideShow", out _) != null
                    || Logged(run, "TEENPATTI game 1 won by"), 60), run.Show());
                run.Click("ElementButtonSideShow");
                Assert.True(WaitLogged(run, "<- CM_SIDE_SHOW", 5));
                // Either server answer passes, since only the bot's decision differs.
                Assert.True(Engine.RunUntil(() => Logged(run, "-> SM_SIDE_SHOW_ACCEPTED") || Logged(run, "-> SM_SIDE_SHOW_REJECTED"), 10));
            }
        }

        /// <summary>
        /// The same flow runs twice, once accepting and once rejecting the request.
        /// </summary>
        [Theory]
        [InlineData("ButtonAccept", "-> SM_SIDE_SHOW_ACCEPTED")]
        [InlineData("ButtonCancel", "-> SM_SIDE_SHOW_REJECTED")]
        public void ABotsSideShowOpensThePopupAndTheAnswerIsSent(string answer, string outcome)
        {
            using (var run = TableRun.Start(seed: 8))
            {
                Sit(run, "ButtonPlayNow");
                MyTurn(run);
                SeeAndChaal(run);
                // The bot after the player asks on its second turn, which comes after the player's.
                MyTurn(run);
                // The player has already seen, so this is a second seen chaal that lets the next
                // bot ask.
                run.Click("ElementButtonChaal");
                Assert.True(run.WaitFor("ViewPopupSideShowRequest/" + answer, 10), run.Show());
                // The asking bot's name is the one dealt to the seat after the player under seed
                // 8.
                Assert.Equal("Amit asks you for a side show", Label("ViewPopupSideShowRequest/LabelMessage"));
                run.Click(answer);
                Assert.True(WaitLogged(run, "<- CM_SIDE_SHOW_RESPONSE", 5));
                Assert.True(WaitLogged(run, outcome, 5));
                Assert.True(run.WaitGone("ViewPopupSideShowRequest", 5));
            }
        }

        [Fact]
        public void TheRoundResultUpdatesExpAndAWinIsShared()
        {
            // Seed 1 deals the player a flush that beats the bot's hand: a flush bonus.
            using (var run = TableRun.Start(seed: 1, bots: 1))
            {
                Prime31.FacebookStandIn.UserId = "777";
                Calleza.Native.CallezaNativePlugin.WhatsAppInstalled = true;
                run.Click("ButtonFacebookConnect");
                Assert.True(Engine.RunUntil(() => Label("ViewCommonLobby/LabelDisplayName") == "Facebook 777", 20), run.Show());
                // Gained exp shows from the second update on: the player comes back with some.
                Me(run).Exp = 100;
                // The restart makes the player come back holding exp 100, so the round's gain is
                // shown.
                run.Restart();
                Sit(run, "ButtonPlayNow");
                MyTurn(run);
                run.Click("ElementButtonShow");
                Assert.True(WaitLogged(run, "TEENPATTI game 1 won by Facebook 777", 10));
                // The 100 exp from before plus 30 for the flush win gives 130.
                Assert.Equal(130, Me(run).Exp);
                Assert.True(run.WaitFor("ButtonShareFacebook", 10), run.Show());
                // COLOR is how the result panel names the flush.
                Assert.Equal("COLOR", Label("LabelWonWithType"));
                run.Click("ButtonShareFacebook");
                Assert.True(Engine.RunUntil(() => Prime31.FacebookStandIn.Posts.Count == 1, 3));
                run.Click("ButtonShareWhatsApp");
                Assert.True(Engine.RunUntil(() => Calleza.Native.CallezaNativePlugin.SentWhatsAppMessages.Count == 1, 3));
                Assert.True(run.WaitFor("ElementLabelGainedExp", 5), run.Show());
                Assert.Equal("+30 XP", Label("ElementLabelGainedExp"));
            }
        }

        [Fact]
        public void ToLobbyAndTheBackKeyAskFirstAndLeaveTheTable()
        {
            using (var run = TableRun.Start(seed: 10))
            {
                Sit(run, "ButtonPlayNow");
                // The console's back command acts as the device back key at the table.
                HostConsole.Execute("back");
                Assert.True(run.WaitFor("ViewPopupConfirmation/ButtonDeny", 5));
                // Denying the confirmation must keep the player seated on the server.
                run.Click("ButtonDeny");
                Assert.NotNull(run.Server.Tables.Find(run.Server.Sessions.Single()));
                LeaveByMenu(run);
                Assert.Null(run.Server.Tables.Find(run.Server.Sessions.Single()));
            }
        }

        [Fact]
        public void TheAvatarSwitchFlipsTheHudsBetweenAvatarAndPhoto()
        {
            using (var run = TableRun.Start(seed: 11))
            {
                Sit(run, "ButtonPlayNow");
                // The test records which mode the player's HUD is in before toggling.
                var avatar = HostConsole.Find("ElementMyPlayerHud/ElementTextureAvatar", out _) != null;
                run.Click("ElementToggleAvatarMode");
                Assert.Equal(!avatar, HostConsole.Find("ElementMyPlayerHud/ElementTextureAvatar", out _) != null);
                // After the switch, an opponent HUD shows the circle sprite only when the player's
                // avatar was shown before it.
                Assert.Equal(avatar, HostConsole.Find("ElementOppPlayerHud0/ElementSpriteCircle", out _) != null);
            }
        }

        /// <summary>Sees on the player's turn, waits for the bar's seen amount and chaals.</summary>
        static void SeeAndChaal(GameRun run)
        {
            // This expects the player's turn with cards still unseen. The wait on the chaal label
            // ensures the click uses the seen stake of 200.
            run.Click("ElementButtonSee");
            Assert.True(Engine.RunUntil(() => Label("ElementActionBetBar/ElementLabelBetAmountChaal") == "200", 5), run.Show());
            run.Click("ElementButtonChaal");
        }

        static void LeaveByMenu(GameRun run)
        {
            // The back button opens the table menu, and its lobby entry asks for confirmation
            // before the table is left.
            run.Click("ElementBackButton");
            run.Click("ElementButtonLobby");
            Assert.True(run.WaitFor("ViewPopupConfirmation/ButtonConfirm", 5));
            run.Click("ButtonConfirm");
            Assert.True(run.WaitFor(LobbyMenu, 10), run.Show());
            // Besides the lobby view, the server must have received CM_LEAVE_TABLE, so the seat is
            // really released.
            Assert.True(WaitLogged(run, "<- CM_LEAVE_TABLE", 5));
        }
    }
}
