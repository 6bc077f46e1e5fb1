// Stand-in for the game's server: one connected client, read frame by frame on its own thread.
using System;
using System.IO;
using System.Net.Sockets;
using BranoVex.Network.Packets;

namespace GameServer
{
    public class Session
    {
        public readonly Server Server;
        /// <summary>Set when the client has logged in.</summary>
        public Player Player;
        public bool Closed { get; private set; }

        private readonly TcpClient client;
        private readonly NetworkStream stream;

        public Session(Server server, TcpClient client)
        {
            Server = server;
            this.client = client;
            stream = client.GetStream();
        }

        /// <summary>Sends each packet as one frame in one write.</summary>
        public void Send(params Packet[] packets)
        {
            foreach (var packet in packets)
            {
                var frame = Server.Codec.Encode(packet);
                lock (stream)
                {
                    try
                    {
                        stream.Write(frame, 0, frame.Length);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
                Server.Write("-> " + packet.GetType().Name);
            }
        }

        public void Close()
        {
            Closed = true;
            client.Close();
        }

        internal void ReceiveLoop()
        {
            try
            {
                var header = new byte[2];
                while (Read(header))
                {
                    var body = new byte[((header[0] << 8) | header[1]) - 2];
                    if (!Read(body))
                    {
                        break;
                    }
                    Server.Dispatch(this, Server.Codec.Decode(body));
                }
            }
            catch (Exception e)
            {
                Server.Write("client error: " + e.Message);
            }
            Close();
            Server.Closed(this);
        }

        private bool Read(byte[] into)
        {
            var got = 0;
            while (got < into.Length)
            {
                var n = stream.Read(into, got, into.Length - got);
                if (n <= 0)
                {
                    return false;
                }
                got += n;
            }
            return true;
        }
    }
}
