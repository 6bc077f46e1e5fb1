/*
 * These tests drive the running program through TableRun against the in-process server and check
 * the action bar's bet amounts and the local player's own card views. Each test starts a seeded
 * run, sits through a lobby tile and waits for the player's turn. It then clicks bar buttons and
 * reads labels, button states and card colors from the scene, while chip totals are read from the
 * server's player object.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TeenPatti.Tests.Table.TableRun;

namespace TeenPatti.Tests.Table
{
    /// <summary>The action bar's bet rules and the states of the player's own cards, at the table in the program.</summary>
    public class BetBarAndCardTests
    {
        /// <summary>
        /// On a limit table the blind stake starts at 100, and one Add reaches the 200 ceiling.
        /// After seeing, the chaal is 200 and one Add reaches 400, which is also the ceiling.
        /// </summary>
        [Fact]
        public void OnALimitTableTheBarRaisesUpToTwiceTheMinimumAndASeenPlayerPaysTwiceTheStake()
        {
            using (var run = TableRun.Start(seed: 12))
            {
                Sit(run, "ButtonPlayNow");
                MyTurn(run);
                Assert.Equal("100", Label("ElementLabelBetAmountBlind"));
                Assert.False(Interactable("ElementButtonBetMinus"));
                run.Click("ElementButtonBetAdd");
                Assert.Equal("200", Label("ElementLabelBetAmountBlind"));
                Assert.False(Interactable("ElementButtonBetAdd"));
                run.Click("ElementButtonBetMinus");
                Assert.Equal("100", Label("ElementLabelBetAmountBlind"));

                run.Click("ElementButtonSee");
                // The chaal label only reads 200 once the client has handled the see, so waiting
                // on it orders the rest of the test after the switch to the seen layout.
                Assert.True(Engine.RunUntil(() => Label("ElementActionBetBar/ElementLabelBetAmountChaal") == "200", 5), run.Show());
                // The engine runs a little further so the check that the blind button is gone is
                // made after the bar has rebuilt.
                Engine.Run(1);
                Assert.Null(HostConsole.Find("ElementActionBetBar/ElementButtonBlind", out _));
                run.Click("ElementButtonBetAdd");
                Assert.Equal("400", Label("ElementLabelBetAmountChaal"));
                Assert.False(Interactable("ElementButtonBetAdd"));
                // The chips are taken just before the chaal, so the expected drop is exactly the
                // 400 bet and excludes the boot already paid.
                var chips = Me(run).Chips;
                run.Click("ElementButtonChaal");
                Assert.True(Engine.RunUntil(() => Me(run).Chips == chips - 400, 5));
            }
        }

        [Fact]
        public void OnANoLimitTableRaisingPastTheChipsOffersAllIn()
        {
            // With one bot and the high-limit tile, the boot is 1000, which leaves 9000 of the
            // 10000 start.
            using (var run = TableRun.Start(seed: 13, bots: 1))
            {
                Sit(run, "ButtonHighLimit");
                MyTurn(run);
                Assert.Equal("1000", Label("ElementLabelBetAmountBlind"));
                foreach (var amount in new[] { "2000", "4000", "8000" })
                {
                    run.Click("ElementButtonBetAdd");
                    Assert.Equal(amount, Label("ElementLabelBetAmountBlind"));
                }
                // Doubling 8000 would give 16000, more than the 9000 left, so the bar swaps the
                // blind button for all-in at 9000.
                run.Click("ElementButtonBetAdd");
                Assert.True(run.WaitFor("ElementActionBetBar/ElementButtonAllIn", 2), run.Show());
                Assert.Null(HostConsole.Find("ElementActionBetBar/ElementButtonBlind", out _));
                Assert.Equal("9000", Label("ElementLabelBetAmountAllIn"));
                run.Click("ElementButtonAllIn");
                Assert.True(WaitLogged(run, "TEENPATTI game 1 won by", 10));
                // The player either loses everything or ends with the start plus the bot's 1000
                // boot (10000 + 1000).
                Assert.True(Me(run).Chips == 0 || Me(run).Chips == 10000 + 1000);
            }
        }

        [Fact]
        public void MyCardsTurnFaceUpOnSeeDimWhenPackedAndAreDealtFaceDownNextRound()
        {
            using (var run = TableRun.Start(seed: 14))
            {
                Sit(run, "ButtonPlayNow");
                MyTurn(run);
                Assert.False(MyCardsFaceUp());
                run.Click("ElementButtonSee");
                Assert.True(Engine.RunUntil(MyCardsFaceUp, 5), "cards still face down");
                Assert.Equal(Color.white, CardColor());
                run.Click("ElementButtonPack");
                // A packed hand counts as dimmed once the face-down image's red channel is below
                // 0.5.
                Assert.True(Engine.RunUntil(() => CardColor().r < 0.5f, 5), "packed cards are not dimmed");
                Assert.True(MyCardsFaceUp());
                // The player must still be seated when the server's second SM_GAME_START appears,
                // which shows packing only folds the hand.
                Assert.True(Engine.RunUntil(() => run.ServerLog.Count(l => l == "-> SM_GAME_START") == 2, 60), "no second round");
                MyTurn(run);
                Assert.False(MyCardsFaceUp());
                Assert.Equal(Color.white, CardColor());
            }
        }

        static Color CardColor()
        {
            // Inactive children are included, so the face-down group is found even while it is
            // hidden behind face-up cards.
            var face = GameObject.Find("ElementMyPlayingCards").GetComponentsInChildren<Transform>(true).First(t => t.name == "GroupFaceDown");
            return face.GetComponent<UnityEngine.UI.Image>().color;
        }
    }
}
