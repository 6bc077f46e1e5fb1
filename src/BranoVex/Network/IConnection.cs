/*
 * Client connection: Connect targets an address and port, and ConnectToLastEndPoint reuses the
 * last one. SendPacket sends a packet, and events report the connect result, a disconnect and each
 * sent packet.
 */
using BranoVex.Network.Packets;
using System.Net;

  namespace BranoVex.Network
  {
    public interface IConnection {

      event System.Action OnDisconnectedEvent;
      event System.Action<bool> OnConnectedEvent;
      event System.Action<Packet> OnPacketSentEvent;

      bool Connected { get; }
      bool Connecting { get; }

      void Connect( IPAddress ipAddress, int port );
      void ConnectToLastEndPoint();
      void OnClientFullyLoaded();
      void Disconnect();
      void SendPacket( Packet packet );
    }
  }
