/*
 * Drives the whole program seated at a table through the SocialRun and TableRun helpers: it clicks
 * elements by path, then steps the engine until a server log line, a packet received by a second
 * connection or a label shows the expected result. Each test owns its run in a using block, so the
 * server and scene end with the test. Failed waits pass run.Show() as their message. The private
 * helpers read the view hierarchy for quick-message labels, HUD textures and gifts. Chip and gold
 * checks start from the 10000 chips and 10 gold the profile shows in the lobby.
 */
using System.Linq;
using TeenPatti.Network.Packets;
using TeenPatti.Tests.Settings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TeenPatti.Tests.Social.SocialRun;
using static TeenPatti.Tests.Table.TableRun;

namespace TeenPatti.Tests.Social
{
    /// <summary>
    /// At the table and in the lobby through the whole program: chat and quick messages (J13), the dealer tip (J14),
    /// gifts (J15), profiles and abuse reports (J16) and the avatar editor (J26); then the rules they rest on.
    /// </summary>
    public class SocialJobTests
    {
        /// <summary>
        /// Reads the text of each Text named LabelPDM under the chat popup's content, in hierarchy
        /// order, so index 0 is the first quick message listed.
        /// </summary>
        private static string[] QuickMessages()
        {
            return Element<Transform>("ViewPopupChat/ContentPDM").GetComponentsInChildren<Text>()
                .Where(t => t.name == "LabelPDM").Select(t => t.text).ToArray();
        }

        /// <summary>
        /// A missing element gives false instead of failing the test, so this can be polled inside
        /// Engine.RunUntil while a label is not yet shown.
        /// </summary>
        private static bool Shows(string path, string text)
        {
            var obj = HostConsole.Find(path, out _);
            return obj != null && obj.GetComponent<Text>().text == text;
        }

        /// <summary>The picture of a HUD element, shown or not.</summary>
        private static string HudImage(string hud, string element)
        {
            // Passing true includes inactive children, so the image is found even while hidden;
            // Single throws if the HUD has none or more than one image of that name.
            var texture = Element<Transform>(hud).GetComponentsInChildren<RawImage>(true).Single(i => i.name == element).texture;
            return texture == null ? null : texture.name;
        }

        /// <summary>
        /// The presence check comes first because Image asserts that the element exists; a HUD with
        /// no gift on it gives false instead of a failed assertion.
        /// </summary>
        private static bool HudGift(string hud, string gift)
        {
            var obj = HostConsole.Find(hud + "/ElementTextureGift", out _);
            return obj != null && Image(hud + "/ElementTextureGift") == gift;
        }

        /// <summary>
        /// The shop is reached through the profile popup of the HUD's avatar; the wait gives its
        /// scroll content up to 5 seconds to appear.
        /// </summary>
        private static void OpenShopFor(GameRun run, string hud)
        {
            run.Click(hud + "/ElementButtonAvatar");
            run.Click("ViewPopupProfile/ButtonGift");
            Assert.True(run.WaitFor("ViewGiftsShop/ScrollContent", 5), run.Show());
        }

        [Fact]
        public void ATypedLineGoesToTheLogTheHudAndTheOtherSeatsWithAbusiveWordsMasked()
        {
            // Seated uses seed 7, three bots and a 600000 ms start delay, so no round starts while
            // the chat is used.
            using (var run = Seated())
            {
                var session = run.Server.Sessions.Single();
                using (var other = new WireSeat(run.Server))
                {
                    // With the local player and three bots already seated, the wire connection is
                    // expected in seat 4. The wait makes sure it is seated before the line is
                    // sent, so that it receives the broadcast.
                    Assert.True(Engine.RunUntil(() => run.Server.Tables.Find(session).Seats[4] != null, 10));
                    run.Click("ElementChatButton");
                    Element<InputField>("ViewPopupChat/InputText").text = "good game you ass";
                    run.Click("ViewPopupChat/ButtonSend");

                    Assert.True(run.WaitGone("ViewPopupChat", 5));
                    Assert.True(Shows("ElementMyPlayerHud/LabelChatMessage", "good game you ass"), run.Show());
                    // The local HUD shows the line unmasked, but the other seat receives it with
                    // the last word masked and from sender seat 0, the local player's seat on the
                    // server.
                    Assert.True(Engine.RunUntil(() => other.Received<SM_PUBLIC_CHAT_MESSAGE>()
                        .Any(m => m.senderSeatId == 0 && m.message == "good game you ****"), 5));

                    other.Send(new CM_SEND_CHAT_MESSAGE_TO_TABLE { message = "hi there" });
                    // The second player's line may appear on any of the four opponent HUDs
                    // (indices 0 to 3), so the poll accepts any of them.
                    Assert.True(Engine.RunUntil(() => Enumerable.Range(0, 4)
                        .Any(i => Shows("ElementOppPlayerHud" + i + "/LabelChatMessage", "hi there")), 5), run.Show());
                    run.Click("ElementChatButton");
                    var log = Element<Text>("ViewPopupChat/LabelChatWindow").text;
                    // The log holds the local line first and the wire seat's line after a newline,
                    // each behind a coloured name.
                    Assert.StartsWith("<color=#01bafa>Guest 1001:</color> good game you ass\n", log);
                    Assert.Contains("\n<color=#01bafa>Guest 1002:</color> hi there", log);
                }
            }
        }

        [Fact]
        public void AQuickMessageSendsWithOneClick()
        {
            using (var run = Seated())
            {
                run.Click("ElementChatButton");
                var first = QuickMessages()[0];
                // Eleven quick messages are built in; the custom-message test expects twelve after
                // one is added.
                Assert.Equal(11, QuickMessages().Length);
                run.Click("ViewPopupChat/ButtonPDM");

                // Clicking ButtonPDM sends the first listed message, which the server logs with
                // the sender's name.
                Assert.True(WaitLogged(run, "Guest 1001 says: " + first, 5));
                Assert.True(run.WaitGone("ViewPopupChat", 5));
                Assert.True(Shows("ElementMyPlayerHud/LabelChatMessage", first));
            }
        }

        [Fact]
        public void ACustomQuickMessageIsAddedAndKeptAfterARestart()
        {
            using (var run = Seated())
            {
                run.Click("ElementChatButton");
                // An empty string from HostConsole.Type means the typing succeeded; the 0.2 second
                // run lets the list update before it is read.
                Assert.Equal("", HostConsole.Type("ButtonAddNewPDM", "Chai break, anyone?"));
                Engine.Run(0.2f);
                Assert.Contains("Chai break, anyone?", QuickMessages());

                // After the restart the program is back in the lobby, so the player is seated
                // again; the custom message must survive the relaunch.
                run.Restart();
                SitDown(run);
                run.Click("ElementChatButton");
                Assert.Equal(12, QuickMessages().Length);
                Assert.Contains("Chai break, anyone?", QuickMessages());
            }
        }

        [Fact]
        public void TheDealerTipSendsTheChosenAmountAndTheDealerThanks()
        {
            using (var run = Seated())
            {
                run.Click("DealerHud/ElementSpriteTip");
                // The tip starts at 20. Two increases and one decrease leave 40, so each step is
                // 20: 20 + 20 + 20 - 20 = 40.
                Assert.True(Shows("ViewPopupTipDealer/ElementTipAmount", "20"));
                run.Click("ElementIncreaseBet");
                run.Click("ElementIncreaseBet");
                run.Click("ElementDecreaseBet");
                Assert.True(Shows("ViewPopupTipDealer/ElementTipAmount", "40"));
                run.Click("ViewPopupTipDealer/ButtonTip");

                Assert.True(WaitLogged(run, "Guest 1001 tips the dealer 40", 5));
                Assert.True(Engine.RunUntil(() => Shows("DealerHud/LabelChatMessage", "Thank you for the tip, Guest 1001!"), 5), run.Show());
                Assert.Equal(10000 - 40, Me(run).Chips);
                // 10000 - 40 = 9960, which the HUD shows with a group separator as "9,960".
                Assert.True(Engine.RunUntil(() => Shows("ElementMyPlayerHud/ElementLabelChips", "9,960"), 5), run.Show());
            }
        }

        [Fact]
        public void GiftsListByCategoryAndReachThePlayerTheTableAndOneself()
        {
            using (var run = Seated())
            {
                var me = Me(run);
                OpenShopFor(run, "ElementOppPlayerHud0");
                // The tab shown on opening lists gifts costing 50 and 5; each header button then
                // lists its own costs in order.
                Assert.Equal(new[] { "50", "5" }, Gifts().Select(Cost));
                foreach (var tab in new[] { ("ElementHeaderButton1", "100,500"), ("ElementHeaderButton2", "1000,2000"), ("ElementHeaderButton3", "5") })
                {
                    run.Click(tab.Item1);
                    Assert.Equal(tab.Item2, string.Join(",", Gifts().Select(Cost)));
                }

                run.Click("ElementHeaderButton1");
                Choose("100");
                run.Click("ButtonGiftToPlayer");
                // The log is matched only up to "to seats ", so the target's seat number need not
                // be known.
                Assert.True(WaitLogged(run, "Guest 1001 gives Samosa to seats ", 5));
                Assert.True(Engine.RunUntil(() => HudGift("ElementOppPlayerHud0", "gift_2"), 5), run.Show());
                Assert.Equal(10000 - 100, me.Chips);

                OpenShopFor(run, "ElementOppPlayerHud0");
                run.Click("ElementHeaderButton0");
                Choose("50");
                run.Click("ButtonGiftToTable");
                Assert.True(WaitLogged(run, "Guest 1001 gives Tea to seats 0,1,2,3", 5));
                var huds = Enumerable.Range(0, 4).Select(i => "ElementOppPlayerHud" + i).Append("ElementMyPlayerHud");
                // The table gift goes to seats 0 to 3. Of the five HUDs, four show gift_1, because
                // one opponent HUD has no player.
                Assert.True(Engine.RunUntil(() => huds.Count(h => HudGift(h, "gift_1")) == 4, 15), run.Show());
                // 10000 - 100 - 4 * 50 = 9700, the figure the profile later shows as "9,700".
                Assert.Equal(10000 - 100 - 4 * 50, me.Chips);

                OpenShopFor(run, "ElementMyPlayerHud");
                run.Click("ElementHeaderButton3");
                Choose("5");
                run.Click("ButtonBuyForMyself");
                Assert.True(WaitLogged(run, "Guest 1001 gives Champagne to seats 0", 5));
                Assert.True(Engine.RunUntil(() => HudGift("ElementMyPlayerHud", "gift_5"), 5), run.Show());
                // The gift bought for oneself (seat 0) costs 5 gold: 10 - 5 = 5. Chips stay at
                // 9,700.
                Assert.Equal(10 - 5, me.Gold);
                run.Click("ElementMyPlayerHud/ElementButtonAvatar");
                Assert.True(Shows("ViewPopupProfile/LabelGold", "5"), run.Show());
                Assert.True(Shows("ViewPopupProfile/LabelChips", "9,700"), run.Show());
            }
        }

        [Fact]
        public void AProfileOpensFromTheLobbyAndTheHudAndReportAbuseSendsTheReport()
        {
            // The run is left in the lobby without seating, so the player's own profile opens from
            // ButtonProfile.
            using (var run = Table.TableRun.Start(seed: 7, configure: s => s.StartDelayMs = 600000))
            {
                run.Click("ButtonProfile");
                Assert.True(Shows("ViewPopupProfile/LabelPlayerName", "Guest 1001"), run.Show());
                Assert.True(Shows("ViewPopupProfile/LabelChips", "10,000"));
                Assert.True(Shows("ViewPopupProfile/LabelGold", "10"));
                // The player's own profile has no report button. A bot's profile shows an ID and
                // hides gold instead.
                Assert.Null(HostConsole.Find("ViewPopupProfile/ButtonReportAbuse", out _));
                run.Click("ViewPopupProfile/ButtonClose");

                SitDown(run);
                run.Click("ElementOppPlayerHud0/ElementButtonAvatar");
                var session = run.Server.Sessions.Single();
                var name = Element<Text>("ViewPopupProfile/LabelPlayerName").text;
                // The bot is found by matching the popup's name against the server's seats, so its
                // Id and AvatarId can be checked against the popup.
                var bot = run.Server.Tables.Find(session).Seats.Single(s => s != null && s.Player.Name == name).Player;
                Assert.True(Shows("ViewPopupProfile/LabelUniqueId", "ID: " + bot.Id));
                Assert.True(Shows("ViewPopupProfile/LabelChips", "5,000"));
                Assert.Null(HostConsole.Find("ViewPopupProfile/LabelGold", out _));
                Assert.Equal("avatarID_" + bot.AvatarId, Image("ViewPopupProfile/AvatarImage"));
                run.Click("ViewPopupProfile/ButtonReportAbuse");

                Assert.True(WaitLogged(run, "Guest 1001 reports player " + bot.Id, 5));
                Assert.True(Shows("ViewPopupMessage/LabelTitle", "Report sent"), run.Show());
            }
        }

        [Fact]
        public void TheAvatarEditorBuysTheAvatarTheServerConfirmsAndTheHudShowsIt()
        {
            using (var run = Seated())
            {
                run.Click("ElementMyPlayerHud/ElementButtonAvatar");
                run.Click("ViewPopupProfile/ButtonEdit");
                Assert.True(Shows("ViewPopupEditAvatar/SubViewAvatar1/LabelName", "Avatar 1"), run.Show());
                // From Avatar 1, four clicks right reach Avatar 5, priced at 1,000 chips.
                for (var i = 0; i < 4; i++)
                {
                    run.Click("ViewPopupEditAvatar/ButtonRight");
                }
                Assert.True(Shows("SubViewAvatar1/LabelName", "Avatar 5"));
                Assert.True(Shows("SubViewAvatar1/LabelChips", "1,000"));
                run.Click("ViewPopupEditAvatar/ButtonPurchase");

                Assert.True(WaitLogged(run, "Guest 1001 changes avatar to 5", 5));
                Assert.True(Engine.RunUntil(() => HudImage("ElementMyPlayerHud", "ElementTextureAvatar") == "avatarID_5", 5));
                // 10000 - 1000 = 9000 chips on the server once the change is logged.
                Assert.Equal(10000 - 1000, Me(run).Chips);
                run.Click("ElementMyPlayerHud/ElementButtonAvatar");
                Assert.Equal("avatarID_5", Image("ViewPopupProfile/AvatarImage"));
                run.Click("ViewPopupProfile/ButtonEdit");
                Assert.True(Shows("ViewPopupEditAvatar/SubViewAvatar1/LabelName", "Avatar 5"), run.Show());
                // Reopened after the purchase, the editor starts on Avatar 5, marks it owned and
                // offers Select.
                Assert.NotNull(HostConsole.Find("SubViewAvatar1/LabelOwned", out _));
                Assert.NotNull(HostConsole.Find("ViewPopupEditAvatar/ButtonSelect", out _));
            }
        }
    }
}
