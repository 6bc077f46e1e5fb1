/*
 * Answers each received PING packet by sending a new PONG on the shared connection.
 */
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.Network.Packets;
using UnityEngine;
using TeenPatti.Network.Packets;

namespace BranoVex.Network
{
    public class PingPongService
    {
        private readonly Connection Connection;

        [Inject]
        public PingPongService(Connection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Private is enough, because the receive service's reflection scan includes non-public
        /// methods.
        /// </summary>
        [BranoVex.Network.Packets.PacketListener]
		private void OnReceivedPing(PING packet)
		{
			Connection.SendPacket(new PONG());
		}
    }
}
