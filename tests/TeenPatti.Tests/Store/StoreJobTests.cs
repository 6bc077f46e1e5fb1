/*
 * Runs the client against StoreRun's server, with BillingStandIn answering store purchases. A test
 * sets BillingStandIn.Paid, clicks a pack, and reads the billing requests, the server log, the
 * player's chips and the popups. StoreRun.Restart relaunches the client while PlayerPrefs and the
 * server's player record remain. The tests rely on this for resent orders, the once-a-day sale
 * popup and the daily bonus count. Popups reporting a purchase are waited for after CloseStore.
 * Chip labels use Indian grouping, so 110,000 shows as "1,10,000".
 */
using System;
using System.Linq;
using GameServer.Handlers;
using Xunit;
using UnityEngine;
using static TeenPatti.Tests.Store.StoreRun;
using static TeenPatti.Tests.Table.TableRun;

namespace TeenPatti.Tests.Store
{
    /// <summary>
    /// The store and rewards through the whole program: the store (J30), purchase complete and failure (J31), free
    /// chips (J32), the sale popup (J33), bonus codes (J34), the daily bonus (J35) and the out-of-chips offer (J19).
    /// </summary>
    public class StoreJobTests
    {
        [Fact]
        public void TheStoreShowsTheServersPacksAndANotPaidPackEndsInThePurchaseFailure()
        {
            using (var run = StoreRun.Start())
            {
                // The store opens on the coins group; header button 0 switches to chips and hides
                // the coins.
                run.Click("ElementButtonGold");
                Assert.True(run.WaitFor("ViewPopupIAP/GroupCoins", 10), run.Show());
                Assert.Equal("150 Coins\n + VIP Badge", Label("VipPackCoinsLeft/ElementPackValue"));
                Assert.Equal("$4.99", Label("VipPackCoinsRight/ElementPackPrice"));
                Assert.Equal("10\nCoins", Label("ScrollContentCoins/ElementPackValue"));
                run.Click("ElementHeaderButton0");
                Assert.False(Shown("ViewPopupIAP/GroupCoins"));
                Assert.Equal("1 L Chips", Label("VipPackChipsRight/ElementPackValue"));
                // Keeps only the chip pack values from the scroll list, in hierarchy order, so
                // 25,000 comes before 5,000.
                Assert.Equal(new[] { "25,000\nChips", "5,000\nChips" },
                    HostConsole.Find("ScrollContentChips", out _).GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text)
                        .Where(t => t.Contains("Chips")).ToArray());

                // No video is cached by default, so the watch video button stays hidden.
                Assert.False(Shown("WatchVideoButton"));
                // The left chips pack requests chips_500k. Paid is false, so the purchase fails,
                // and the failure popup follows once the store is closed.
                run.Click("VipPackChipsLeft/Background");
                Assert.Equal(new[] { "chips_500k" }, BillingStandIn.Requests);
                CloseStore(run);
                Assert.True(run.WaitFor("ViewPopupPurchaseFailure", 5), run.Show());
                run.Click("ViewPopupPurchaseFailure/ButtonEmail");
                // The support mail link carries the player id in escaped form. No purchase reached
                // the server, so the chips stay at 10,000.
                Assert.StartsWith("mailto:support@example.com?", Engine.OpenedURLs.Single());
                Assert.Contains(Uri.EscapeDataString("Player Id: " + Me(run).Id), Engine.OpenedURLs.Single());
                Assert.False(Logged(run, "<- CM_GOOGLE_APP_PURCHASE"));
                Assert.Equal(10000, Me(run).Chips);
                Assert.Equal("10,000", Label("ElementLabelChips"));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void APaidPackIsValidatedByTheServerCreditedAndThePurchaseCompletePopupShows()
        {
            using (var run = StoreRun.Start())
            {
                OpenStore(run);
                // With Paid set, the purchase completes and the client sends its receipt. The
                // server logs the order and credits 100,000, giving 110,000.
                BillingStandIn.Paid = true;
                run.Click("VipPackChipsRight/Background");
                Assert.True(WaitLogged(run, "purchase order.", 5));
                Assert.Contains(run.ServerLog, l => l.EndsWith(" of chips_100k credited: 100000"));
                Assert.Equal(110000, Me(run).Chips);
                // An empty inventory means the purchase was consumed after the server accepted it.
                Assert.Empty(BillingStandIn.Inventory);
                CloseStore(run);
                Assert.True(run.WaitFor("ViewPopupPurchaseComplete", 5), run.Show());
                // The complete popup shows the amount in lakhs, with the chips icon rather than
                // the coins icon.
                Assert.Equal("1 L CHIPS", Label("LabelChipsCredited"));
                Assert.True(Shown("ViewPopupPurchaseComplete/ChipsIcon"));
                Assert.False(Shown("ViewPopupPurchaseComplete/CoinsIcon"));
                Assert.Equal("1,10,000", Label("ElementLabelChips"));
                run.Click("ButtonPlayNow");
                Assert.True(run.WaitGone("ViewPopupPurchaseComplete", 5));
                Assert.Empty(Engine.Exceptions);
            }
        }

        /// <summary>The client credits a pack as soon as the store says paid and takes it back when the server refuses the
        /// receipt (here its key differs from the app's, so the signature is wrong).</summary>
        [Fact]
        public void ThePacksChipsAreCreditedAtOnceAndTakenBackWhenTheServerRefusesTheReceipt()
        {
            // The store's GooglePlayKey differs from the client's, so the server's signature check
            // fails.
            using (var run = StoreRun.Start(store => store.GooglePlayKey = "another-key"))
            {
                OpenStore(run);
                BillingStandIn.Paid = true;
                // One engine step after the click is enough for the client to add the 100,000,
                // before any server answer arrives.
                Assert.Equal("", HostConsole.Click("VipPackChipsRight/Background"));
                Engine.Step();
                Assert.Equal("1,10,000", Label("ElementLabelChips"));
                Assert.True(WaitLogged(run, "purchase order.", 5));
                Assert.Contains(run.ServerLog, l => l.EndsWith(" refused: bad signature"));
                // After the refusal the client takes the chips back, and the server's record never
                // changed.
                Assert.True(Engine.RunUntil(() => Label("ElementLabelChips") == "10,000", 5), Label("ElementLabelChips"));
                Assert.Equal(10000, Me(run).Chips);
                CloseStore(run);
                Assert.True(run.WaitFor("ViewPopupMessage/LabelMessage", 5), run.Show());
                // An error message with code 0 replaces the complete popup.
                Assert.Equal("The purchase did not go through (error 0).", Label("ViewPopupMessage/LabelMessage"));
                Assert.False(Shown("ViewPopupPurchaseComplete"));
            }
        }

        /// <summary>An order the server validated is kept in the player's preferences and never sent again, while a paid
        /// purchase the app did not get to validate (it stopped on the way) is sent when the app comes back.</summary>
        [Fact]
        public void AValidatedOrderIsNotSentAgainAfterARestartButAnUnvalidatedOneIs()
        {
            using (var run = StoreRun.Start())
            {
                OpenStore(run);
                BillingStandIn.Paid = true;
                run.Click("VipPackChipsRight/Background");
                Assert.True(WaitLogged(run, "purchase order.", 5));
                // The log line's second word is the order id. The client stores it in
                // CONSUMED_ORDER_IDS once the server has validated it.
                var validated = run.ServerLog.Single(l => l.StartsWith("purchase order.")).Split(' ')[1];
                Assert.True(Engine.RunUntil(() => PlayerPrefs.GetString("CONSUMED_ORDER_IDS").Contains(validated), 5));
                // The billing then reports that order again plus an unvalidated 5,000-chip order,
                // as it would after the app stopped mid-purchase.
                BillingStandIn.AddPurchase("chips_100k", validated);
                BillingStandIn.AddPurchase("chips_5k", "order.interrupted");

                StoreRun.Restart(run);
                Assert.True(WaitLogged(run, "purchase order.interrupted of chips_5k credited: 5000", 5), string.Join("\n", run.ServerLog));
                // The one-second run leaves time for a resend of the validated order to appear.
                // The two purchase packets are the first order and the interrupted one, so 10,000
                // + 100,000 + 5,000 = 115,000.
                Engine.Run(1);
                Assert.Equal(2, run.Logged("<- CM_GOOGLE_APP_PURCHASE"));
                Assert.Equal(115000, Me(run).Chips);
                Assert.True(Engine.RunUntil(() => Label("ElementLabelChips") == "1,15,000", 5), Label("ElementLabelChips"));
            }
        }

        [Fact]
        public void ABokuClientPaysOnAPaymentPageOfThisMachineWhichClosesThePopupWhenDone()
        {
            // With this market and client source, packs are paid on a page the test server serves
            // on its own port, with the product and player id in the query. The billing is not
            // involved.
            using (var run = StoreRun.Start(store => store.Market = BranoVex.Purchase.MarketType.BOKUPAY,
                client => client.AuthConfig.clientSource = BranoVex.Network.ClientSource.MICROMAX))
            {
                OpenStore(run);
                run.Click("ScrollContentChips/ElementButton");
                Assert.True(run.WaitFor("ViewPopupPaymentGateway", 5), run.Show());
                // The client first asks the server to prepare the purchase, and BillingStandIn
                // gets no request.
                Assert.True(Logged(run, "<- CM_BOKU_PREPARE_PURCHASE"));
                Assert.Empty(BillingStandIn.Requests);
                Assert.Equal("http://127.0.0.1:" + run.Server.Port + "/boku/pay?product=chips_25k&player=" + Me(run).Id, Engine.OpenedURLs.Single());
                Assert.Equal("Purchase", Label("ViewPopupPaymentGateway/LabelTitle"));
                // Closing the web view closes the gateway popup. Nothing is credited, since no
                // payment was made.
                Assert.True(UnityEngine.Object.FindObjectOfType<UniWebView>().Close());
                Assert.True(run.WaitGone("ViewPopupPaymentGateway", 5));
                Assert.Equal(10000, Me(run).Chips);
            }
        }

        [Fact]
        public void FreeChipsOpensThePokktOfferWallAndAVideoCachedByPokktIsOfferedAndPlayed()
        {
            using (var run = StoreRun.Start(videoCached: true))
            {
                OpenStore(run);
                run.Click("FreeChipsButton");
                // Free chips opens the offer wall once, with the player's id as the third-party
                // user id.
                Assert.Equal(1, PokktManager.GetInstance.OfferWallsShown);
                Assert.Equal(Me(run).Id.ToString(), PokktManager.GetInstance.ThirdPartyUserId);
                run.Click("WatchVideoButton");
                // Playing the video hides its button, which stays hidden when the store is opened
                // again.
                Assert.Equal(1, PokktManager.GetInstance.VideosShown);
                Assert.False(Shown("WatchVideoButton"));
                CloseStore(run);
                OpenStore(run);
                Assert.False(Shown("WatchVideoButton"));
                Assert.Empty(Engine.Exceptions);
            }
        }

        /// <summary>
        /// bonusMod 2 doubles the chips_25k pack to 50,000 and shows as 2X. 86,400 seconds is one
        /// day, so once a little time has passed the timer reads 23:59.
        /// </summary>
        private static TeenPatti.Network.Packets.SalePacketData Sale()
        {
            return new TeenPatti.Network.Packets.SalePacketData
            {
                saleId = 1, productId = "chips_25k", saleType = BranoVex.Sales.SaleType.PRODUCT_ID, bonusMod = 2,
                timeToEndInSeconds = 86400, showPopup = true
            };
        }

        [Fact]
        public void TheSalePopupShowsAtLoginAndItsBuyPaysForThePackWithTheSalesBonus()
        {
            using (var run = StoreRun.Start(store => store.Sales = new[] { Sale() }))
            {
                // With showPopup set, the sale popup appears at login without any click.
                Assert.True(run.WaitFor("ViewPopupSale", 5), run.Show());
                Assert.Equal("CHIPS", Label("LabelSaleType"));
                Assert.Equal("2X", Label("LabelSaleMod"));
                Assert.Equal("25,000", Label("OldValue"));
                Assert.Equal("50,000", Label("NewValue"));
                Assert.Equal("$3.99", Label("ViewPopupSale/ElementPrice"));
                Assert.StartsWith("23:59:", Label("ElementTimer"));
                BillingStandIn.Paid = true;
                // Buying from the popup pays the pack's price through the billing, and the server
                // credits the doubled amount: 10,000 + 50,000 = 60,000.
                run.Click("ViewPopupSale/ButtonBuy");
                Assert.True(run.WaitFor("ViewPopupPurchaseComplete", 5), run.Show());
                Assert.Equal("50,000 CHIPS", Label("LabelChipsCredited"));
                Assert.Contains(run.ServerLog, l => l.EndsWith(" of chips_25k credited: 50000"));
                Assert.Equal(60000, Me(run).Chips);
                Assert.Equal("60,000", Label("ElementLabelChips"));
                Assert.False(Shown("ViewPopupSale"));
            }
        }

        /// <summary>The popup's last showing is stamped in the player's preferences; the sale shows again a day later.</summary>
        [Fact]
        public void TheSalePopupShowsOnceADay()
        {
            using (var run = StoreRun.Start(store => store.Sales = new[] { Sale() }))
            {
                Assert.True(run.WaitFor("ViewPopupSale", 5), run.Show());
                // Closing the popup stamps the time, so a relaunch right away shows no popup
                // within 3 seconds.
                run.Click("ViewPopupSale/CloseButton");
                StoreRun.Restart(run);
                Assert.False(run.WaitFor("ViewPopupSale", 3), run.Show());
                // The stamp holds DateTime ticks. Setting it 25 hours back makes more than a day
                // pass, so the next relaunch shows the sale again.
                PlayerPrefs.SetString("SalePopupTimestamp", DateTime.Now.AddHours(-25).Ticks.ToString());
                StoreRun.Restart(run);
                Assert.True(run.WaitFor("ViewPopupSale", 5), run.Show());
            }
        }

        [Fact]
        public void ABonusCodeFromTheServersListCreditsChipsAndAnUnknownOneFails()
        {
            using (var run = StoreRun.Start())
            {
                OpenStore(run);
                // The server knows the code welcome and adds 5,000, taking 10,000 to 15,000.
                Assert.Equal("", HostConsole.Type("BonusCode", "welcome"));
                Assert.True(run.WaitFor("ViewPopupMessage", 5), run.Show());
                Assert.Equal("Bonus code", Label("ViewPopupMessage/LabelTitle"));
                Assert.Equal("You got 5,000 chips!", Label("ViewPopupMessage/LabelMessage"));
                Assert.Equal(15000, Me(run).Chips);
                Assert.Equal("15,000", Label("ElementLabelChips"));
                run.Click("ViewPopupMessage/ButtonConfirm");
                Assert.True(run.WaitGone("ViewPopupMessage", 5));
                OpenStore(run);
                // An unknown code gets an error message and leaves the chips unchanged.
                Assert.Equal("", HostConsole.Type("BonusCode", "NO-SUCH-CODE"));
                Assert.True(run.WaitFor("ViewPopupMessage", 5), run.Show());
                Assert.Equal("This code is not valid.", Label("ViewPopupMessage/LabelMessage"));
                Assert.Equal(15000, Me(run).Chips);
            }
        }

        /// <summary>
        /// Chips for consecutive login days 1 to 7. Days 1 and 2, both 1,000, share the first
        /// calendar tier, shown as "1-2", so day 7 falls in GroupBonusDay5.
        /// </summary>
        private static readonly int[] DailyBonus = { 1000, 1000, 2000, 3000, 4000, 5000, 10000 };

        [Fact]
        public void TheDailyBonusPopupShowsTheConsecutiveDaysTheRewardAndTheNextOneAfterLogin()
        {
            using (var run = StoreRun.Start(store => store.DailyBonus = DailyBonus))
            {
                Assert.True(run.WaitFor("ViewPopupDailyBonus", 5), run.Show());
                Engine.Run(5);
                Assert.Equal("1", Label("ElementDayNumber"));
                // The first login is day 1 and credits 1,000 at once. The next reward names day 3,
                // because day 2 belongs to the same tier.
                Assert.Equal("+1000 chips", Label("ElementBonusChips"));
                Assert.Equal("Day 3: 2000 chips", Label("ElementNextReward"));
                Assert.Equal("1-2", Label("GroupBonusDay0/DynamicDayEnabled/ElementBodyDays"));
                Assert.Equal("+2000", Label("GroupBonusDay1/DynamicDayDisabled/ElementPrize"));
                Assert.Equal(11000, Me(run).Chips);
                Assert.Equal("11,000", Label("ElementLabelChips"));
                run.Click("ViewPopupDailyBonus/CloseButton");
                Assert.True(run.WaitGone("ViewPopupDailyBonus", 5));
            }
        }

        /// <summary>The next reward is the first tier starting after today's count; past the last tier it is the first.</summary>
        [Fact]
        public void AfterTheLastTierOfTheCalendarTheNextDailyRewardIsTheFirstTiersAgain()
        {
            using (var run = StoreRun.Start(store => store.DailyBonus = DailyBonus))
            {
                Assert.True(run.WaitFor("ViewPopupDailyBonus", 5), run.Show());
                // Setting the last login to yesterday with six days in a row makes the relaunch
                // count day 7, the last entry. That pays 10,000, and the next reward wraps to day
                // 1.
                Me(run).Rewards.LastLoginDay = DateTime.Now.Date.AddDays(-1);
                Me(run).Rewards.LoginDays = 6;
                StoreRun.Restart(run);
                Assert.True(run.WaitFor("ViewPopupDailyBonus", 5), run.Show());
                Engine.Run(5);
                Assert.Equal("7", Label("ElementDayNumber"));
                Assert.Equal("+10000 chips", Label("ElementBonusChips"));
                Assert.Equal("Day 1: 1000 chips", Label("ElementNextReward"));
                Assert.True(Shown("GroupBonusDay5/DynamicDayEnabled"));
            }
        }

        /// <summary>Sits down with the lobby button and, before the round starts, leaves the player too few chips for the boot.</summary>
        private static void SitWithoutChips(TeenPatti.Tests.Settings.GameRun run, string button)
        {
            // Waits for the server's sit log, then drops the player's chips to 50 on the server
            // before the round takes its boot.
            run.Click(button);
            Assert.True(WaitLogged(run, Me(run).Name + " sits at ", 10), run.Show());
            Me(run).Chips = 50;
        }

        [Fact]
        public void WhoCantPayTheBootAtATableIsOfferedTheLowestPackAndItsQuickBuyAndBuyNowGoToTheStore()
        {
            using (var run = StoreRun.Start())
            {
                SitWithoutChips(run, "ButtonPlayNow");
                // The offer opens over the table, not the lobby, and lists the cheapest pack:
                // 5,000 chips for 0.99.
                Assert.True(run.WaitFor("ViewCommonPopupOutOfChips", 10), run.Show());
                Assert.True(Shown("ViewGameTable"));
                Assert.False(Shown("ThreeButtons"));
                Assert.Equal("5,000 Chips", Label("LabelChipsAmount_2"));
                Assert.Equal("$0.99", Label("LabelPrice_2"));
                // Quick buy requests chips_5k from the billing; since it is unpaid, it ends in the
                // failure popup.
                run.Click("ButtonQuickBuy_2");
                Assert.True(run.WaitFor("ViewPopupPurchaseFailure", 5), run.Show());
                Assert.Equal(new[] { "chips_5k" }, BillingStandIn.Requests);
                run.Click("ViewPopupPurchaseFailure/ButtonClose");
                // The table's buy chips button opens the store on the chips group, without free
                // chips.
                run.Click("ViewGameTable/ElementBuyChipsButton");
                Assert.True(run.WaitFor("ViewPopupIAP/GroupChips", 5), run.Show());
                Assert.False(Shown("ViewPopupIAP/ElementFreeChips"));
                CloseStore(run);

                // When the round starts, the server reports that the player cannot continue and
                // removes them from the table. The offer shows again over the lobby.
                Assert.True(WaitLogged(run, "-> SM_NOT_ENOUGH_CHIPS_TO_CONTINUE_AT_TABLE", 60), run.Show());
                Assert.True(run.WaitFor("ViewCommonPopupOutOfChips", 10), run.Show());
                Assert.True(Engine.RunUntil(() => Shown("ViewCommonLobby") && !Shown("ViewGameTable"), 10), run.Show());
                Assert.Null(run.Server.Tables.Find(run.Server.Sessions.Single()));
                // Buy Now on the offer opens the store.
                run.Click("ButtonBuyNow_2");
                Assert.True(run.WaitFor("ViewPopupIAP", 5), run.Show());
            }
        }

        /// <summary>Quick buy buys the cheapest chips pack that covers the boot (a cheaper one too small is passed over).</summary>
        [Fact]
        public void QuickBuyPaysForTheLowestPackCoveringTheBootAndThePlayerPlaysTheNextRound()
        {
            var small = new PackSetting { Id = "chips_500", Name = "Tiny", Count = 500, Price = 0.49f, Order = 5 };
            using (var run = StoreRun.Start(store => store.Packs = store.Packs.Concat(new[] { small }).ToArray()))
            {
                // At the high-limit table the boot is 1,000, as the drop from 5,050 to 4,050 below
                // shows. Neither 500 nor 50 + 500 covers it, so quick buy offers the 5,000 pack.
                SitWithoutChips(run, "ButtonHighLimit");
                Assert.True(run.WaitFor("ViewCommonPopupOutOfChips", 10), run.Show());
                Assert.Equal("5,000 Chips", Label("LabelChipsAmount_2"));
                BillingStandIn.Paid = true;
                run.Click("ButtonQuickBuy_2");
                Assert.True(run.WaitFor("ViewPopupPurchaseComplete", 5), run.Show());
                Assert.Contains(run.ServerLog, l => l.EndsWith(" of chips_5k credited: 5000"));
                // The credit gives 50 + 5,000 = 5,050. Paying the next round's 1,000 boot leaves
                // 4,050, which shows the player was dealt in.
                Assert.Equal(5050, Me(run).Chips);
                Assert.True(Engine.RunUntil(() => Me(run).Chips == 4050, 60), "not dealt in: " + Me(run).Chips);
                Assert.False(Logged(run, "-> SM_NOT_ENOUGH_CHIPS_TO_CONTINUE_AT_TABLE"));
            }
        }
    }
}
