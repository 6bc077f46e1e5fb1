using System.Linq;
using System.Net.Sockets;
using BranoVex.ClientActions;
using BranoVex.Network;
using BranoVex.Notification;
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
            return HostConsole.Find(path, out _).GetComponent<Text>().text;
        }

        [Fact]
        public void APromoPopupShowsItsButtonsAndEachDoesItsJob()
        {
            // The popup images come from the server's web port, which the Unity stand-in reaches as Engine.WebHost.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int web = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Engine.WebHost = "127.0.0.1:" + web;
            using (var run = GameRun.Start(p =>
            {
                p.ContentPort = web;
                p.Popups = new[]
                {
                    new PopupSetting { Image = "promo.png", Buttons = new[] { new ButtonSetting { Text = "Visit", Action = ClientActionLinkType.OPEN_URL, Parameters = new[] { "http://127.0.0.1:47124/promo.png" } } } },
                    new PopupSetting { Image = "promo.png", Buttons = new[] { new ButtonSetting { Text = "Play", Action = ClientActionLinkType.NEW_GAME, Parameters = new[] { "TEENPATTI", "false" } } } }
                };
            }))
            {
                Assert.True(run.WaitFor("ViewCommonPopupGeneric/ElementLabelPopupGeneric", 10));
                Assert.Equal("Visit", Label("ViewCommonPopupGeneric/ElementLabelPopupGeneric"));
                run.Click("ViewCommonPopupGeneric/ElementButtonPopupGeneric");
                Assert.Contains("http://127.0.0.1:47124/promo.png", Engine.OpenedURLs);

                Assert.True(Engine.RunUntil(() => HostConsole.Find("ViewCommonPopupGeneric/ElementLabelPopupGeneric", out _) != null
                    && Label("ViewCommonPopupGeneric/ElementLabelPopupGeneric") == "Play", 10));
                run.Click("ViewCommonPopupGeneric/ElementButtonPopupGeneric");
                Assert.True(Engine.RunUntil(() => run.Logged("<- CM_REQUEST_JOIN_GAME") > 0, 10));
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void ANotificationBannerShowsForItsTime()
        {
            using (var run = GameRun.Start(p => p.Notifications = new[] { new NotificationSetting { Title = "Hello", Message = "Welcome back", Style = NotificationStyle.NORMAL, DelaySeconds = 1 } }))
            {
                Transform bar = HostConsole.Find("ViewCommonNotification/ElementButtonNotificationNormal", out _).transform;
                Assert.True(Engine.RunUntil(() => bar.localScale.x == 1f, 10));
                Assert.Equal("Hello", Label("ViewCommonNotification/ElementLabelTitleNormal"));
                Assert.Equal("Welcome back", Label("ViewCommonNotification/ElementLabelMessageNormal"));
                Engine.Run(2.5f);
                Assert.Equal(1f, bar.localScale.x);
                Engine.Run(1f);
                Assert.Equal(0f, bar.localScale.x);
            }
        }

        [Fact]
        public void TheClientAnswersPingWithPong()
        {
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
                    var auth = run.Server.Codec.Encode(new CM_DEVICE_AUTH
                    {
                        deviceId = Calleza.Native.CallezaNativePlugin.getAndroidId(), adKey = "", pushNotificationKey = "", clientVersion = 1400
                    });
                    other.GetStream().Write(auth, 0, auth.Length);
                    Assert.True(run.WaitFor("ViewPopupMessage/LabelTitle", 5));
                }
                Assert.True(run.WaitFor("ViewPopupMessage/LabelTitle", 5));
                Assert.Equal("Logged in elsewhere", Label("ViewPopupMessage/LabelTitle"));
                run.Click("ViewPopupMessage/ButtonConfirm");
                Assert.True(Engine.QuitRequested);
            }
        }
    }
}
