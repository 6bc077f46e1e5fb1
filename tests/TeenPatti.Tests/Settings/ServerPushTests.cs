/*
 * Drives the whole program through GameRun while the server pushes promo popups, notification
 * banners, pings and a duplicate login. Helpers read labels and find promo buttons by their text
 * through HostConsole. The promo test points Engine.WebHost at a free port that the server also
 * uses as its content port, and resends the popup after each action. The other tests time a banner
 * by its scale, count PONG lines in the server log, and log the same device in over a second TCP
 * connection.
 */
using System.Linq;
using System.Net.Sockets;
using BranoVex.ClientActions;
using BranoVex.Network;
using BranoVex.Notification;
using BranoVex.Sales;
using GameServer.Handlers;
using TeenPatti.Network.Packets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TeenPatti.Tests.Settings
{
    /// <summary>
    /// What the server sends on its own, through the whole program: promo popups (J36), notification
    /// banners (J37), PING (B3) and SM_CONNECTION_CLOSED (B2).
    /// </summary>
    public class ServerPushTests
    {
        static string Label(string path)
        {
            // Throws if the path is not shown, so callers wait for it first.
            return HostConsole.Find(path, out _).GetComponent<Text>().text;
        }

        static ButtonSetting PromoButton(string text, ClientActionLinkType action, params string[] parameters)
        {
            return new ButtonSetting { Text = text, Action = action, Parameters = parameters };
        }

        /// <summary>Clicks the promo popup's button with this text once the popup shows it.</summary>
        static void ClickPromo(GameRun run, string text)
        {
            // Assigned inside the polling lambda, so it holds the button found by the last poll.
            Button button = null;
            Assert.True(Engine.RunUntil(() =>
            {
                var popup = HostConsole.Find("ViewCommonPopupGeneric/BackgroundImage", out _);
                // Searched again on each poll because the popup, or its buttons, may not be there
                // yet.
                button = popup == null ? null : popup.GetComponentsInChildren<Button>().FirstOrDefault(b => b.GetComponentInChildren<Text>().text == text);
                return button != null;
            }, 10), run.Show());
            // Invokes the onClick event directly rather than going through HostConsole.Click.
            button.onClick.Invoke();
            Engine.Run(0.5f);
        }

        [Fact]
        public void APromoPopupShowsItsButtonsAndEachDoesItsJob()
        {
            // The popup images come from the server's web port, which the Unity stand-in reaches as Engine.WebHost.
            var free = new TcpListener(System.Net.IPAddress.Loopback, 0);
            // A listener on port 0, stopped at once, yields a port that was free a moment ago, for
            // the server's content port.
            free.Start();
            int web = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Engine.WebHost = "127.0.0.1:" + web;
            using (var run = GameRun.Start(p =>
            {
                p.ContentPort = web;
                p.Popups = new[]
                {
                    new PopupSetting { Image = "promo.png", Buttons = new[]
                    {
                        PromoButton("Visit", ClientActionLinkType.OPEN_URL, "http://127.0.0.1:47124/promo.png"),
                        PromoButton("Avatars", ClientActionLinkType.AVATAR_SELECTION),
                        PromoButton("Gold", ClientActionLinkType.IAP_POPUP, "gold"),
                        PromoButton("Sale", ClientActionLinkType.SALE_POPUP, "1"),
                        PromoButton("Invite", ClientActionLinkType.INVITE_FRIENDS),
                        PromoButton("Play", ClientActionLinkType.NEW_GAME, "TEENPATTI", "false")
                    } }
                };
            }))
            {
                // GameRun.Start has already waited for the lobby, so exactly one session must
                // exist.
                var session = run.Server.Sessions.Single();
                // GameRun cleared all sales, so sale 1 is added now and sent to the session;
                // otherwise the Sale button's parameter "1" would name no sale.
                run.Server.Settings.Store.Sales = new[] { new SalePacketData { saleId = 1, productId = "chips_25k", saleType = SaleType.PRODUCT_ID, bonusMod = 2, timeToEndInSeconds = 3600 } };
                session.Send(GameServer.Handlers.Store.Sales(run.Server.Settings.Store));
                // The first promo popup arrives on its own after login.
                Assert.True(run.WaitFor("ViewCommonPopupGeneric/ElementLabelPopupGeneric", 10));
                ClickPromo(run, "Visit");
                Assert.Contains("http://127.0.0.1:47124/promo.png", Engine.OpenedURLs);
                // Visit also closes the popup, besides opening the URL.
                Assert.True(run.WaitGone("ViewCommonPopupGeneric", 3));

                // Each popup the other actions open replaces the promo popup, so the server sends it again.
                Pushes.SendPopups(session);
                ClickPromo(run, "Avatars");
                Assert.True(run.WaitFor("ViewPopupEditAvatar/ButtonSelect", 5), run.Show());
                run.Click("ViewPopupEditAvatar/ButtonClose");

                Pushes.SendPopups(session);
                ClickPromo(run, "Gold");
                Assert.True(run.WaitFor("ViewPopupIAP/GroupCoins", 5), run.Show());
                // The "gold" parameter shows the coins group only, with no chips group.
                Assert.Null(HostConsole.Find("ViewPopupIAP/GroupChips", out _));
                run.Click("ViewPopupIAP/ElementButtonCancel");

                Pushes.SendPopups(session);
                ClickPromo(run, "Sale");
                Assert.True(run.WaitFor("ViewPopupSale/NewValue", 5), run.Show());
                // The new value shown for sale 1 must read 50,000, with a thousands separator.
                Assert.Equal("50,000", Label("ViewPopupSale/NewValue"));
                run.Click("ViewPopupSale/CloseButton");

                Pushes.SendPopups(session);
                ClickPromo(run, "Invite");
                Assert.True(run.WaitFor("ViewPopupInviteFriends/TabInviteFBFriends", 5), run.Show());
                // The invite tab is shown but not clickable in this run.
                Assert.False(HostConsole.Find("ViewPopupInviteFriends/TabInviteFBFriends", out _).GetComponent<Button>().interactable);
                run.Click("ViewPopupInviteFriends/ButtonClose");

                Pushes.SendPopups(session);
                ClickPromo(run, "Play");
                // Play is checked on the server: the client must send CM_REQUEST_JOIN_GAME.
                Assert.True(Engine.RunUntil(() => run.Logged("<- CM_REQUEST_JOIN_GAME") > 0, 10));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void ANotificationBannerShowsForItsTime()
        {
            // DelaySeconds of 1 holds the banner back a second after login.
            using (var run = GameRun.Start(p => p.Notifications = new[] { new NotificationSetting { Title = "Hello", Message = "Welcome back", Style = NotificationStyle.NORMAL, DelaySeconds = 1 } }))
            {
                // Found at once, before the banner is shown; an x scale of 1 means shown and 0
                // means hidden.
                Transform bar = HostConsole.Find("ViewCommonNotification/ElementButtonNotificationNormal", out _).transform;
                Assert.True(Engine.RunUntil(() => bar.localScale.x == 1f, 10));
                Assert.Equal("Hello", Label("ViewCommonNotification/ElementLabelTitleNormal"));
                Assert.Equal("Welcome back", Label("ViewCommonNotification/ElementLabelMessageNormal"));
                // Still shown 2.5 s after it appeared and gone one second later, so its display
                // time lies between those two.
                Engine.Run(2.5f);
                Assert.Equal(1f, bar.localScale.x);
                Engine.Run(1f);
                Assert.Equal(0f, bar.localScale.x);
            }
        }

        [Fact]
        public void TheClientAnswersPingWithPong()
        {
            // A ping every half second; two PONG lines within 5 s show that the client keeps
            // answering.
            using (var run = GameRun.Start(p => p.PingSeconds = 0.5f))
            {
                Assert.True(Engine.RunUntil(() => run.Logged("<- PONG") >= 2, 5));
            }
        }

        [Fact]
        public void ALoginElsewhereShowsItsMessageAndOkQuits()
        {
            using (var run = GameRun.Start())
            {
                // The same device logs in again over a second connection.
                using (var other = new TcpClient("127.0.0.1", run.Server.Port))
                {
                    // Uses the running client's own device id from the native plugin, so the
                    // server sees a second login of the same player.
                    var auth = run.Server.Codec.Encode(new CM_DEVICE_AUTH
                    {
                        deviceId = Calleza.Native.CallezaNativePlugin.getAndroidId(), adKey = "", pushNotificationKey = "", clientVersion = 1400
                    });
                    other.GetStream().Write(auth, 0, auth.Length);
                    // Checked while the second connection is still open.
                    Assert.True(run.WaitFor("ViewPopupMessage/LabelTitle", 5));
                }
                // Checked again after the second client has closed, so the message must stay up.
                Assert.True(run.WaitFor("ViewPopupMessage/LabelTitle", 5));
                Assert.Equal("Logged in elsewhere", Label("ViewPopupMessage/LabelTitle"));
                run.Click("ViewPopupMessage/ButtonConfirm");
                // OK on this message must request that the program quit.
                Assert.True(Engine.QuitRequested);
            }
        }
    }
}
