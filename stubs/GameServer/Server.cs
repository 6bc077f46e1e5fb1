// Stand-in for the game's server: accepts clients on 127.0.0.1 and hands each packet to its handler.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BranoVex.Network.Packets;
using GameServer.Handlers;

namespace GameServer
{
    /// <summary>
    /// Start() listens (settings port, 0 = a free one, see Port), Stop() closes the listener and every
    /// client. Handlers run one at a time, so game state needs no locks of its own.
    /// </summary>
    public class Server : IDisposable
    {
        public readonly PacketCodec Codec;
        public readonly PlayerStore Players = new PlayerStore();
        public readonly TableStore Tables;
        /// <summary>Receives one line per event when set (the console program sets it).</summary>
        public Action<string> Log;

        private readonly ServerSettings settings;
        private readonly Dictionary<Type, IPacketHandler> handlers = new Dictionary<Type, IPacketHandler>();
        private readonly List<Session> sessions = new List<Session>();
        private readonly object gate = new object();
        private TcpListener listener;
        private ContentServer content;

        public Server(ServerSettings settings)
        {
            this.settings = settings;
            Tables = new TableStore(this, settings);
            Codec = new PacketCodec(settings.PacketIdType);
            foreach (var type in typeof(Server).Assembly.GetTypes())
            {
                if (!type.IsAbstract && typeof(IPacketHandler).IsAssignableFrom(type))
                {
                    var handler = (IPacketHandler) Activator.CreateInstance(type);
                    handlers[handler.PacketType] = handler;
                }
            }
        }

        public ServerSettings Settings
        {
            get { return settings; }
        }

        public Session[] Sessions
        {
            get
            {
                lock (sessions)
                {
                    return sessions.ToArray();
                }
            }
        }

        public int Port
        {
            get { return ((IPEndPoint) listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, settings.Port);
            listener.Start();
            if (settings.Pushes.ContentPort > 0)
            {
                content = new ContentServer(settings.Pushes.ContentPort);
            }
            new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            if (content != null)
            {
                content.Dispose();
            }
            foreach (var session in Sessions)
            {
                Pushes.Close(session, BranoVex.Network.ConnectionCloseReason.SERVER_RESTART);
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                client.NoDelay = true;
                var session = new Session(this, client);
                lock (sessions)
                {
                    sessions.Add(session);
                }
                Write("client connected from " + client.Client.RemoteEndPoint);
                session.Send(Login.Init(settings));
                new Thread(session.ReceiveLoop) { IsBackground = true, Name = "GameServer client" }.Start();
            }
        }

        internal void Dispatch(Session session, Packet packet)
        {
            IPacketHandler handler;
            if (packet == null || !handlers.TryGetValue(packet.GetType(), out handler))
            {
                Write("ignored " + (packet == null ? "an unknown packet id" : packet.GetType().Name));
                return;
            }
            Write("<- " + packet.GetType().Name);
            lock (gate)
            {
                try
                {
                    handler.Handle(session, packet);
                }
                catch (Exception e)
                {
                    Write("handler error: " + e);
                }
            }
        }

        /// <summary>Runs the action after delayMs of real time, under the handlers' lock.</summary>
        public void After(long delayMs, Action action)
        {
            System.Threading.Tasks.Task.Delay((int) delayMs).ContinueWith(t =>
            {
                lock (gate)
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Write("timer error: " + e);
                    }
                }
            });
        }

        internal void Closed(Session session)
        {
            lock (sessions)
            {
                sessions.Remove(session);
            }
            lock (gate)
            {
                Tables.Leave(session);
            }
            Write("client disconnected" + (session.Player == null ? "" : " (player " + session.Player.Id + ")"));
        }

        internal void Write(string line)
        {
            if (Log != null)
            {
                Log(line);
            }
        }
    }
}
