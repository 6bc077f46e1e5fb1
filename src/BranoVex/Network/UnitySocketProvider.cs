/*
 * Supplies sockets to the network layer. Each GetSocket call creates a new IPv4 TCP socket with
 * NoDelay set, which turns off Nagle's algorithm. It then wraps that socket together with the
 * PacketReceivedService.
 */
using CmnTools.Suice;
using BranoVex.Network.Packets;
using UnityEngine;

namespace BranoVex.Network
{
    public class UnitySocketProvider : SocketProvider
    {
        private PacketReceivedService packetReceivedService;

        [Inject]
        public UnitySocketProvider(PacketReceivedService packetReceivedService)
        {
            this.packetReceivedService = packetReceivedService;
        }
        
        public Socket GetSocket()
        {
            var nativeSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            nativeSocket.NoDelay = true;
            return new DotNetSocketWrapperUnity(nativeSocket, packetReceivedService);
        }
    }
}
