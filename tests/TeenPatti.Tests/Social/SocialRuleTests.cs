/*
 * Checks gift prices, gift level locks, dealer tip steps and the quick message limit with the
 * player seated by SocialRun.Seated, at a table whose round is held back. Values kept by the
 * server, such as chips or experience, are set on the player's record. After that, run.Restart and
 * SitDown are needed before the client shows them.
 */
using System.Linq;
using TeenPatti.Tests.Settings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TeenPatti.Tests.Social.SocialRun;
using static TeenPatti.Tests.Table.TableRun;

namespace TeenPatti.Tests.Social
{
    /// <summary>
    /// The rules under the social jobs, through the program: a gift costs its price times the seats and may need a
    /// level, the dealer tip doubles and halves within its limits, and a player keeps at most 20 quick messages.
    /// </summary>
    public class SocialRuleTests
    {
        /// <summary>
        /// Reads the child's own activeSelf flag, so an icon counts as shown even if a parent is
        /// hidden.
        /// </summary>
        private static bool Active(GameObject gift, string element)
        {
            return gift.transform.Find(element).gameObject.activeSelf;
        }

        /// <summary>
        /// Reaches the shop through the first opponent's profile. The wait on the scroll content
        /// ensures the gift items exist before a tab is chosen.
        /// </summary>
        private static void OpenShop(GameRun run, string tab)
        {
            run.Click("ElementOppPlayerHud0/ElementButtonAvatar");
            run.Click("ViewPopupProfile/ButtonGift");
            Assert.True(run.WaitFor("ViewGiftsShop/ScrollContent", 5), run.Show());
            // The shop opens on the tab it showed last.
            if (Interactable("ViewGiftsShop/" + tab))
            {
                // A tab button that can still be clicked is not the open tab, so clicking it
                // switches tabs.
                run.Click(tab);
            }
        }

        private static string Tip()
        {
            return Element<Text>("ViewPopupTipDealer/ElementTipAmount").text;
        }

        [Fact]
        public void AGiftIsPricedPerSeatAgainstTheBalanceOfItsCurrency()
        {
            using (var run = Seated())
            {
                // 10 gold: the 5-gold gift goes to one seat, not to the four at the table.
                OpenShop(run, "ElementHeaderButton3");
                // Gifts are told apart by their cost label, so the cost must be unique within the
                // open tab.
                Choose("5");
                run.Click("ButtonGiftToPlayer");
                Assert.True(WaitLogged(run, "Guest 1001 gives Champagne to seats ", 5));

                OpenShop(run, "ElementHeaderButton3");
                Choose("5");
                // For the whole table the price is multiplied by the seats: 5 × 4 = 20 is more
                // than the player's gold, so no request is sent.
                run.Click("ButtonGiftToTable");
                Assert.True(run.WaitFor("ViewPopupConfirmation/LabelTitle", 5), run.Show());
                Assert.Equal("Not enough GOLD", Element<Text>("ViewPopupConfirmation/LabelTitle").text);
                Engine.Run(0.5f);
                // The half-second run gives any stray request time to reach the log; only the
                // first gift was sent.
                Assert.Equal(1, run.Logged("<- CM_BUY_GIFT"));
            }
        }

        [Fact]
        public void AGiftAboveThePlayersLevelIsLockedUntilTheyReachIt()
        {
            using (var run = Seated())
            {
                OpenShop(run, "ElementHeaderButton2");
                var car = Gifts().Single(g => Cost(g) == "2000");
                // The 2,000 gift is locked until level 3, while the 1,000 gift is open.
                Assert.True(Active(car, "ElementLockIcon"));
                Assert.Equal("Level 3", car.transform.Find("ElementGiftLockedLabel").GetComponent<Text>().text);
                Assert.False(Active(Gifts().Single(g => Cost(g) == "1000"), "ElementLockIcon"));
                Choose("2000");
                // Clicking a locked gift does not select it, so sending finds nothing chosen.
                Assert.False(Active(car, "ElementGiftSelected"));
                run.Click("ButtonGiftToPlayer");
                Assert.True(run.WaitFor("ViewPopupMessage/LabelTitle", 5), run.Show());
                Assert.Equal("No gift chosen", Element<Text>("ViewPopupMessage/LabelTitle").text);

                // With 2,000 experience the lock is gone once the client reloads the player after
                // the restart.
                Me(run).Exp = 2000;
                run.Restart();
                SitDown(run);
                OpenShop(run, "ElementHeaderButton2");
                Assert.False(Active(Gifts().Single(g => Cost(g) == "2000"), "ElementLockIcon"));
                Choose("2000");
                run.Click("ButtonGiftToPlayer");
                Assert.True(WaitLogged(run, "Guest 1001 gives Car to seats ", 5));
            }
        }

        [Fact]
        public void TheTipStartsAt20AndDoublesOrHalvesWithinThePlayersChips()
        {
            using (var run = Seated())
            {
                // With 300 chips the doubling stops at 160, because the next step, 320, would
                // exceed them.
                Me(run).Chips = 300;
                run.Restart();
                SitDown(run);
                run.Click("DealerHud/ElementSpriteTip");
                Assert.Equal("20", Tip());
                // At the starting tip of 20 there is no decrease button, so halving never goes
                // below 20.
                Assert.Null(HostConsole.Find("ElementDecreaseBet", out _));
                foreach (var tip in new[] { "40", "80", "160" })
                {
                    run.Click("ElementIncreaseBet");
                    Assert.Equal(tip, Tip());
                }
                // 320 would be more than the 300 chips.
                Assert.Null(HostConsole.Find("ElementIncreaseBet", out _));
                foreach (var tip in new[] { "80", "40", "20" })
                {
                    run.Click("ElementDecreaseBet");
                    Assert.Equal(tip, Tip());
                }
                Assert.Null(HostConsole.Find("ElementDecreaseBet", out _));
            }
        }

        [Fact]
        public void APlayerKeepsAtMost20QuickMessagesOfTheirOwn()
        {
            using (var run = Seated())
            {
                run.Click("ElementChatButton");
                // Each message is added by typing into the add button. The short run lets it be
                // saved before the next one.
                for (var i = 1; i <= 20; i++)
                {
                    Assert.Equal("", HostConsole.Type("ButtonAddNewPDM", "mine" + i));
                    Engine.Run(0.1f);
                }
                // Saved messages are joined by commas, so this counts 20 only because no message
                // contains a comma.
                Assert.Equal(20, PlayerPrefs.GetString("CustomPDM").Split(',').Length);

                Assert.Equal("", HostConsole.Type("ButtonAddNewPDM", "mine21"));
                Assert.True(run.WaitFor("ViewPopupMessage/LabelTitle", 5), run.Show());
                Assert.Equal("Quick messages full", Element<Text>("ViewPopupMessage/LabelTitle").text);
                // The 21st message gets a popup, closes the chat and is not saved.
                Assert.Null(HostConsole.Find("ViewPopupChat", out _));
                Assert.DoesNotContain("mine21", PlayerPrefs.GetString("CustomPDM"));
            }
        }
    }
}
