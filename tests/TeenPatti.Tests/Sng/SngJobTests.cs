/*
 * Drives the running client through its tournament tile and private table tile, using HostConsole
 * clicks and typed slider values. It then checks the popups' labels, the player's chips, and the
 * server's tables and log. Each test starts its own seeded TableRun and disposes it at the end of
 * its using block. Most steps click and then wait with a timeout in seconds, because popups and
 * tables appear only in later engine frames. A popup must be open before the helpers can find its
 * elements.
 */
using System.Linq;
using System.Text.RegularExpressions;
using TeenPatti.Network.Packets;
using TeenPatti.Tests.Settings;
using TeenPatti.Tests.Table;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TeenPatti.Tests.Table.TableRun;

namespace TeenPatti.Tests.Sng
{
    /// <summary>
    /// Sit-and-go tournaments (J8) and private tables (J7) through the whole program: the lobby's tiles, the join,
    /// waiting and result popups, the create popup, and the tables the server stand-in opens for them.
    /// Its tournaments: 2 players for 550 and 1,100, 3 players for 1,100, 5 players for 1,100 and 22,000 (buy-in and fee).
    /// </summary>
    public class SngJobTests
    {
        /// <summary>
        /// Returns the payout label texts under the given popup in hierarchy order, which the tests
        /// compare position by position with 1st, 2nd and 3rd. Without its include-inactive flag,
        /// GetComponentsInChildren skips hidden labels.
        /// </summary>
        static string[] Payouts(string view)
        {
            return HostConsole.Find(view + "/ElementPayoutLayout", out _).GetComponentsInChildren<Text>()
                .Where(t => t.name == "ElementPayoutLabel").Select(t => t.text).ToArray();
        }

        /// <summary>
        /// In these tests maxValue counts the templates the popup offers, and a typed value picks
        /// one by its 1-based position. For example, the five-player filter gives 2, and typing 2
        /// picks the 22,000 template.
        /// </summary>
        static Slider Slider(string path)
        {
            return HostConsole.Find(path, out _).GetComponent<Slider>();
        }

        /// <summary>
        /// Waits for the join button so the popup exists before its players dropdown is opened.
        /// Then it picks the entry whose name ends with players, such as "3" or "5".
        /// </summary>
        static void OpenJoinPopup(GameRun run, string players)
        {
            run.Click("ButtonPlayTourney");
            Assert.True(run.WaitFor("ViewPopupJoinSNG/ButtonJoinTournament", 5), run.Show());
            run.Click("ElementSelectedPlayers");
            run.Click("ElementButtonPlayers" + players);
        }

        /// <summary>
        /// True once exactly count rows carry a name: row count-1 is filled and row count is not.
        /// For example, count 2 needs SngPlayer1 named and SngPlayer2 still waiting. Bots keep
        /// joining every SngBotJoinMs, so the checks that follow hold only until the next bot
        /// arrives.
        /// </summary>
        static void WaitForWaitingPlayers(GameRun run, int count)
        {
            Assert.True(Engine.RunUntil(() => HostConsole.Find("ViewPopupWaitingSNG/SngPlayer" + (count - 1) + "/ElementPlayerName", out _) != null
                && HostConsole.Find("ViewPopupWaitingSNG/SngPlayer" + count + "/ElementPlayerName", out _) == null, 10), run.Show());
        }

        /// <summary>
        /// With the players filter on Any, the slider spans all five templates and starts on a 550
        /// one that pays only its winner. Filtering to five players leaves two templates with three
        /// paid places.
        /// </summary>
        [Fact]
        public void TheJoinPopupPicksATemplateByPlayerCountAndBuyInAndListsItsPayouts()
        {
            using (var run = TableRun.Start(seed: 1))
            {
                run.Click("ButtonPlayTourney");
                Assert.True(run.WaitFor("ViewPopupJoinSNG/ButtonJoinTournament", 5), run.Show());
                Assert.Equal("Any", Label("ElementSelectedPlayersLabel"));
                Assert.Equal(5, Slider("ElementBuyInSlider").maxValue);
                Assert.Equal("550", Label("ElementBuyInAmount"));
                Assert.Equal(new[] { "1st: 1,000" }, Payouts("ViewPopupJoinSNG"));

                run.Click("ElementSelectedPlayers");
                Assert.Null(HostConsole.Find("ElementButtonPlayers4", out _));
                run.Click("ElementButtonPlayers5");
                Assert.Equal(2, Slider("ElementBuyInSlider").maxValue);
                Assert.Equal("1,100", Label("ElementBuyInAmount"));
                Assert.Equal(new[] { "1st: 3,000", "2nd: 1,500", "3rd: 500" }, Payouts("ViewPopupJoinSNG"));

                // Type returns an empty string when it succeeds; here it moves to the second
                // five-player template.
                Assert.Equal("", HostConsole.Type("ElementBuyInSlider", "2"));
                Assert.Equal("22,000", Label("ElementBuyInAmount"));
                // Each payout list sums to the player count times the buy-in less its fee: 50,000
                // + 30,000 + 20,000 = 5 × 20,000 for the 22,000 entry.
                Assert.Equal(new[] { "1st: 50,000", "2nd: 30,000", "3rd: 20,000" }, Payouts("ViewPopupJoinSNG"));
                Assert.Empty(Engine.Exceptions);
            }
        }

        /// <summary>
        /// Three players: with seed 3 a seat that could pay the boot of the second round but not the doubled one used
        /// to stay seated, and the table waited for ever; whoever cannot pay the next boot is out.
        /// </summary>
        [Fact]
        public void ATournamentFillsUpWithBotsPlaysAtATableAndTheResultShowsPositionAndPrize()
        {
            // Bots join every 500 ms, so the three seats fill within the waits below.
            using (var run = TableRun.Start(seed: 3, configure: s => { s.SngBotJoinMs = 500; s.ActionTimeMs = 3000; }))
            {
                var me = Me(run);
                OpenJoinPopup(run, "3");
                run.Click("ButtonJoinTournament");
                // At this point only the player is listed: row 1 shows the waiting placeholder,
                // and two of the three seats remain.
                WaitForWaitingPlayers(run, 1);
                Assert.Equal(me.Name, Label("SngPlayer0/ElementPlayerName"));
                Assert.NotNull(HostConsole.Find("SngPlayer1/ElementWaitingPlayer", out _));
                Assert.Equal("Waiting for 2 more players", Label("LabelSubTitle"));
                // 2,100 + 900 = 3,000, which is three entries of 1,000 after the fee. The 1,100 is
                // charged at join, before any game, leaving 8,900.
                Assert.Equal(new[] { "1st: 2,100", "2nd: 900" }, Payouts("ViewPopupWaitingSNG"));
                Assert.Equal(10000 - 1100, me.Chips);

                Assert.True(run.WaitFor("ViewGameTable/ElementMyPlayerHud", 10), run.Show());
                Assert.True(run.WaitGone("ViewPopupWaitingSNG", 5));
                // Plays until the result popup appears, within 120 seconds. Clicking Show whenever
                // the bet bar offers it brings hands to their end.
                Assert.True(Engine.RunUntil(() =>
                {
                    if (HostConsole.Find("ElementActionBetBar/ElementButtonShow", out _) != null)
                    {
                        HostConsole.Click("ElementButtonShow");
                    }
                    // Back in the lobby after a played game the rating popup may come first.
                    if (HostConsole.Find("ViewPopupRate/ButtonRateLater", out _) != null)
                    {
                        HostConsole.Click("ButtonRateLater");
                    }
                    return HostConsole.Find("ViewPopupResultSNG/ElementPosition", out _) != null;
                }, 120), run.Show());
                // Single requires exactly one log line with this text. The regex then reads its
                // one-digit place and its prize, for example "in place 2 (900)".
                var result = Regex.Match(run.ServerLog.Single(l => l.Contains(" finishes SNG 3 ")), @"in place (\d) \((\d+)\)");
                var place = int.Parse(result.Groups[1].Value);
                var prize = long.Parse(result.Groups[2].Value);
                // The place selects both the ordinal label and the expected prize from the payout
                // list; third place gets nothing.
                Assert.Equal(new[] { "1st", "2nd", "3rd" }[place - 1], Label("ElementPosition"));
                Assert.Equal(prize.ToString(), Label("ElementPrizeAmount"));
                Assert.Equal(new long[] { 2100, 900, 0 }[place - 1], prize);
                // Chips end at 8,900 plus the prize, for example 11,000 for a win. The lobby
                // label, formatted with N0, catches up later, hence the wait.
                Assert.Equal(10000 - 1100 + prize, me.Chips);
                Assert.True(Engine.RunUntil(() => Label("ElementLabelChips") == me.Chips.ToString("N0"), 5), run.Show());

                run.Click("ElementPlayAgain");
                Assert.True(run.WaitFor("ViewPopupJoinSNG/ButtonJoinTournament", 5), run.Show());
            }
        }

        [Fact]
        public void LeavingTheWaitingListAsksFirstAndRefunds()
        {
            // Bots join every 1.5 s, so the five seats are still far from full while the popup is
            // closed and reopened below.
            using (var run = TableRun.Start(seed: 2, configure: s => s.SngBotJoinMs = 1500))
            {
                var me = Me(run);
                OpenJoinPopup(run, "5");
                run.Click("ButtonJoinTournament");
                // Two named rows means the player and one bot, leaving three of five seats.
                WaitForWaitingPlayers(run, 2);
                Assert.True(HostConsole.Find("LabelSubTitle", out _) != null, run.Show());
                Assert.Equal("Waiting for 3 more players", Label("LabelSubTitle"));
                Assert.Equal(10000 - 1100, me.Chips);

                // Closing the waiting popup first asks for confirmation. Denying keeps the seat,
                // which shows as row 1 still naming its player.
                run.Click("ViewPopupWaitingSNG/ButtonClose");
                Assert.True(run.WaitFor("ViewPopupConfirmation/ButtonDeny", 5), run.Show());
                run.Click("ButtonDeny");
                Assert.True(run.WaitFor("ViewPopupWaitingSNG/SngPlayer1/ElementPlayerName", 5), run.Show());

                run.Click("ViewPopupWaitingSNG/ButtonClose");
                Assert.True(run.WaitFor("ViewPopupConfirmation/ButtonConfirm", 5), run.Show());
                // Confirming sends the cancel request to the server, the 1,100 comes back, and
                // both popups close.
                run.Click("ButtonConfirm");
                Assert.True(WaitLogged(run, "<- CM_CANCEL_SNG_JOIN", 5));
                Assert.True(Engine.RunUntil(() => Label("ElementLabelChips") == "10,000", 5), run.Show());
                Assert.Equal(10000, me.Chips);
                Assert.Null(HostConsole.Find("ViewPopupWaitingSNG/ButtonClose", out _));
                Assert.Null(HostConsole.Find("ViewPopupConfirmation/ButtonConfirm", out _));
            }
        }

        [Fact]
        public void AJoinThePlayerCannotAffordFailsWithItsReason()
        {
            using (var run = TableRun.Start(seed: 4))
            {
                OpenJoinPopup(run, "5");
                // Typing 2 picks the 22,000 template, more than the 10,000 the player starts with.
                // The server refuses the join, the popup shows its reason, and nothing is charged.
                HostConsole.Type("ElementBuyInSlider", "2");
                run.Click("ButtonJoinTournament");
                Assert.True(run.WaitFor("ViewPopupConfirmation/LabelMessage", 5), run.Show());
                Assert.Equal("You have not enough chips to join this tournament.", Label("LabelMessage"));
                // In the server log, "<-" marks packets the server received and "->" marks packets
                // it sent.
                Assert.True(Logged(run, "-> SM_JOIN_SNG_FAILED"));
                Assert.Equal(10000, Me(run).Chips);
                Assert.Null(HostConsole.Find("ViewPopupWaitingSNG/ButtonClose", out _));
            }
        }

        [Fact]
        public void CreateSeatsThePlayerAtAPrivateTableOfTheChosenTemplateTypeAndSpeed()
        {
            using (var run = TableRun.Start(seed: 5))
            {
                run.Click("ButtonPrivateTable");
                Assert.True(run.WaitFor("ViewPopupCreatePrivateTable/ButtonCreate", 5), run.Show());
                Assert.Equal("10,000", Label("LabelChips"));
                // With 10,000 chips, the second template has a boot of 10.
                HostConsole.Type("SliderBoot", "2");
                Assert.Equal("10", Label("LabelBootAmountValue"));
                run.Click("ToggleRoyal");
                run.Click("ToggleFastTable");
                run.Click("ButtonCreate");
                Assert.True(run.WaitFor("ViewGameTable/ElementMyPlayerHud", 10), run.Show());
                // The server's log line names the type, template and speed the popup sent, and the
                // table holding the only session must match them.
                Assert.True(Logged(run, Me(run).Name + " creates a private ROYAL table, template 2, fast"));
                var table = run.Server.Tables.Find(run.Server.Sessions.Single());
                Assert.Equal(TeenPatti.Game.TeenPattiGameType.ROYAL_TEENPATTI, table.Type);
                Assert.Equal(10, table.Config.boot);
                // A fast table gets half the server's action time.
                Assert.Equal(run.Server.Settings.ActionTimeMs / 2, table.Config.actionTime);
                Assert.True(table.Config.isLimited);
            }
        }

        [Fact]
        public void TheCreatePopupOffersOnlyAffordableTemplatesAndTheTogglesTheServerAllows()
        {
            using (var run = TableRun.Start(seed: 6))
            {
                var session = run.Server.Sessions.Single();
                // The config enables private tables, royal ones and tournaments and leaves the
                // other table options unset. The second packet raises the chips to 150,000.
                session.Send(new SM_CONFIG { privateTablesEnabled = true, royalPrivateTables = true, sng = true, sweepstakesTileText = "" },
                    new SM_CHIPS_UPDATED { chips = 150000 });
                // Waiting for the lobby label to change ensures both packets were handled before
                // the popup reads them.
                Assert.True(Engine.RunUntil(() => Label("ElementLabelChips") != "10,000", 5), run.Show());
                run.Click("ButtonPrivateTable");
                Assert.True(run.WaitFor("ViewPopupCreatePrivateTable/ButtonCreate", 5), run.Show());
                // A template is offered once the chips reach its pot limit. 150,000 covers all
                // three, up to the template whose limit shows as "1 L", which is 100,000.
                Assert.Equal(3, Slider("SliderBoot").maxValue);
                Assert.Equal("10,000", Label("LabelPotLimitValue"));
                HostConsole.Type("SliderBoot", "3");
                Assert.Equal("1 L", Label("LabelPotLimitValue"));
                Assert.NotNull(HostConsole.Find("ToggleRoyal", out _));
                Assert.Null(HostConsole.Find("ToggleFairDeal", out _));
                Assert.Null(HostConsole.Find("ToggleNoLimitTable", out _));
                run.Click("ButtonClose");

                // At 6,000 chips only the cheapest template remains, with boot 5 and pot limit
                // 5,000.
                session.Send(new SM_CHIPS_UPDATED { chips = 6000 });
                Assert.True(Engine.RunUntil(() => Label("ElementLabelChips") == "6,000", 5), run.Show());
                run.Click("ButtonPrivateTable");
                Assert.True(run.WaitFor("ViewPopupCreatePrivateTable/ButtonCreate", 5), run.Show());
                Assert.Equal(1, Slider("SliderBoot").maxValue);
                Assert.Equal("5", Label("LabelBootAmountValue"));
                Assert.Equal("5,000", Label("LabelPotLimitValue"));
            }
        }

        [Fact]
        public void WithChipsBelowEveryTemplatesPotLimitThePrivateTableTileOpensTheOutOfChipsOffer()
        {
            // The cheapest template's pot limit is 5,000; 0 chips take the same branch.
            using (var run = TableRun.Start(seed: 7))
            {
                // 4,999 is one chip short of the cheapest pot limit, so the tile never builds the
                // create popup.
                run.Server.Sessions.Single().Send(new SM_CHIPS_UPDATED { chips = 4999 });
                Assert.True(Engine.RunUntil(() => Label("ElementLabelChips") == "4,999", 5), run.Show());
                run.Click("ButtonPrivateTable");
                Assert.True(run.WaitFor("ViewCommonPopupOutOfChips", 5), run.Show());
                Assert.Null(HostConsole.Find("ViewPopupCreatePrivateTable/ButtonCreate", out _));
                Assert.Empty(Engine.Exceptions);
            }
        }
    }
}
