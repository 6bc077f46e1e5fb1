using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using BranoVex.Network.Packets;
using GameServer;
using TeenPatti.Game;
using TeenPatti.Network.Packets;
using TeenPatti.Tests.Settings;
using TeenPatti.Tests.Table;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TeenPatti.Tests.Social
{
    /// <summary>
    /// The program seated at a table of the stand-in (no round starts unless a test asks), and the views it shows.
    /// </summary>
    public static class SocialRun
    {
        public static GameRun Seated(int bots = 3)
        {
            var run = TableRun.Start(seed: 7, bots: bots, configure: s => s.StartDelayMs = 600000);
            SitDown(run);
            return run;
        }

        /// <summary>Play Now, then closes the game info the table shows first.</summary>
        public static void SitDown(GameRun run)
        {
            TableRun.Sit(run, "ButtonPlayNow");
            run.Click("ViewPopupGameInfo/ButtonClose");
            Assert.True(run.WaitGone("ViewPopupGameInfo", 5));
        }

        public static T Element<T>(string path) where T : Component
        {
            var obj = HostConsole.Find(path, out string error);
            Assert.True(obj != null, error);
            return obj.GetComponent<T>();
        }

        public static string Image(string path)
        {
            var texture = Element<RawImage>(path).texture;
            return texture == null ? null : texture.name;
        }

        /// <summary>The gift items of the open shop, each with its cost label.</summary>
        public static List<GameObject> Gifts()
        {
            var content = Element<Transform>("ViewGiftsShop/ScrollContent");
            return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).gameObject)
                .Where(g => g.activeSelf).ToList();
        }

        public static string Cost(GameObject gift)
        {
            return gift.transform.Find("ElementGiftCostLabel").GetComponent<Text>().text;
        }

        /// <summary>Clicks the gift with this cost in the open tab.</summary>
        public static void Choose(string cost)
        {
            var gift = Gifts().Single(g => Cost(g) == cost);
            gift.transform.Find("ElementGiftIconButton").GetComponent<Button>().onClick.Invoke();
            Engine.Run(0.1f);
        }
    }

    /// <summary>
    /// A second player at the table: a bare connection that logs in with its own device id, asks for the same table as
    /// Play Now and keeps every packet it receives.
    /// </summary>
    public class WireSeat : IDisposable
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly PacketCodec codec;
        private readonly List<Packet> received = new List<Packet>();

        public WireSeat(Server server)
        {
            codec = server.Codec;
            client = new TcpClient("127.0.0.1", server.Port);
            stream = client.GetStream();
            new Thread(Read) { IsBackground = true }.Start();
            Send(new CM_DEVICE_AUTH { deviceId = "wire-seat" });
            Send(new CM_REQUEST_JOIN_GAME { limitTable = true, gameType = TeenPattiGameType.TEENPATTI });
        }

        public void Send(Packet packet)
        {
            var frame = codec.Encode(packet);
            stream.Write(frame, 0, frame.Length);
        }

        public T[] Received<T>() where T : Packet
        {
            lock (received)
            {
                return received.OfType<T>().ToArray();
            }
        }

        public void Dispose()
        {
            client.Close();
        }

        private void Read()
        {
            try
            {
                var header = new byte[2];
                while (Fill(header))
                {
                    var body = new byte[((header[0] << 8) | header[1]) - 2];
                    if (!Fill(body))
                    {
                        return;
                    }
                    Packet packet = null;
                    try
                    {
                        packet = codec.Decode(body);
                    }
                    catch (Exception)
                    {
                    }
                    lock (received)
                    {
                        received.Add(packet);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private bool Fill(byte[] into)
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
