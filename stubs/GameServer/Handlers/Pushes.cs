// Stand-in for the game's server: what it pushes after a login (promo popups, notification banners, PING at an
// interval), closing an older connection of the same account with SM_CONNECTION_CLOSED, and the content server
// that hands out the popup images (notes/network.md §2.10-§2.11, §4 items 5 and 19).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using BranoVex.ClientActions;
using BranoVex.Network;
using BranoVex.Notification;
using TeenPatti.Network.Packets;

namespace GameServer.Handlers
{
    public class PushSettings
    {
        /// <summary>Port of the popup image server on 127.0.0.1 (the client's popup image address); 0 = none.</summary>
        public int ContentPort;
        /// <summary>Seconds between two PINGs to a logged-in client; 0 = none.</summary>
        public float PingSeconds;
        public PopupSetting[] Popups = new PopupSetting[0];
        public NotificationSetting[] Notifications = new NotificationSetting[0];

        public static PushSettings Read(JsonElement root)
        {
            var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
            return JsonSerializer.Deserialize<PushSettings>(root.GetRawText(), options);
        }
    }

    /// <summary>The client's answer to a PING: it is still there.</summary>
    public class PongHandler : PacketHandler<PONG>
    {
        protected override void Handle(Session session, PONG packet)
        {
        }
    }

    public class PopupSetting
    {
        /// <summary>File name under Content/ (served at /content/genericpopups/).</summary>
        public string Image;
        public ButtonSetting[] Buttons = new ButtonSetting[0];
    }

    public class ButtonSetting
    {
        public string Text;
        public float Width = 200, Height = 60, X, Y;
        /// <summary>Colours as the client reads them: bytes r, g, b and 255 - alpha, low byte first.</summary>
        public int TextColor = 0xFFFFFF, BackgroundColor = 0x2080C0;
        public ClientActionLinkType Action;
        public string[] Parameters = new string[0];
    }

    public class NotificationSetting
    {
        public string Title, Message;
        public NotificationStyle Style;
        public float DelaySeconds;
    }

    public static class Pushes
    {
        private static readonly HashSet<Timer> timers = new HashSet<Timer>();

        public static void LoggedIn(Session session)
        {
            foreach (var other in session.Server.Sessions)
            {
                if (other != session && other.Player == session.Player)
                {
                    Close(other, ConnectionCloseReason.SOMEBODY_LOGGED_IN_ON_ACC);
                }
            }
            var settings = session.Server.Settings.Pushes;
            SendPopups(session);
            foreach (var notification in settings.Notifications)
            {
                var packet = new SM_NOTIFICATION
                {
                    title = notification.Title, message = notification.Message, style = notification.Style,
                    link = new ClientActionLinkInfo { type = ClientActionLinkType.NONE, parameters = new string[0] }
                };
                Repeat(session, notification.DelaySeconds, 0, () => session.Send(packet));
            }
            if (settings.PingSeconds > 0)
            {
                Repeat(session, settings.PingSeconds, settings.PingSeconds, () => session.Send(new PING()));
            }
        }

        /// <summary>Sends the promo popups of the settings, if any.</summary>
        public static void SendPopups(Session session)
        {
            var popups = session.Server.Settings.Pushes.Popups;
            if (popups.Length > 0)
            {
                session.Send(new SM_DISPLAY_POPUPS { popups = popups.Select(Popup).ToArray() });
            }
        }

        /// <summary>Tells the client why before closing its connection on purpose.</summary>
        public static void Close(Session session, ConnectionCloseReason reason)
        {
            session.Send(new SM_CONNECTION_CLOSED { reason = reason });
            session.Close();
        }

        private static GenericPopupInfo Popup(PopupSetting popup)
        {
            return new GenericPopupInfo
            {
                image = popup.Image,
                buttons = popup.Buttons.Select(b => new GenericPopupButton
                {
                    width = b.Width, height = b.Height, offsetX = b.X, offsetY = b.Y, text = b.Text,
                    textColor = b.TextColor, backgroundColor = b.BackgroundColor,
                    link = new ClientActionLinkInfo { type = b.Action, parameters = b.Parameters }
                }).ToArray()
            };
        }

        /// <summary>Runs the action after delay seconds, then every period seconds (0 = once) while the session is open.</summary>
        private static void Repeat(Session session, float delay, float period, Action action)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!session.Closed)
                {
                    action();
                }
                if (session.Closed || period <= 0)
                {
                    lock (timers)
                    {
                        timers.Remove(timer);
                    }
                    timer.Dispose();
                }
            });
            lock (timers)
            {
                timers.Add(timer);
            }
            timer.Change((int) (delay * 1000), period > 0 ? (int) (period * 1000) : Timeout.Infinite);
        }
    }

    /// <summary>Serves the files of Content/ over HTTP on 127.0.0.1, by file name.</summary>
    public class ContentServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder = Path.Combine(AppContext.BaseDirectory, "Content");

        public ContentServer(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                var file = Path.Combine(folder, Path.GetFileName(context.Request.Url.AbsolutePath));
                if (File.Exists(file))
                {
                    var bytes = File.ReadAllBytes(file);
                    context.Response.ContentType = "image/png";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
