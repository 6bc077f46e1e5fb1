/*
 * Answers a game request with a nested GameRequest packet, followed by an accept flag.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_GAME_REQUEST_RESPONSE : Packet
	{
		public GameRequest gameRequest;
		public bool accept;

		public CM_GAME_REQUEST_RESPONSE()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			int subpacketLength_1 = protocol.ReadShort(buffer);
			int subpacketStart_1 = buffer.Position;
			gameRequest = (GameRequest)pf.CreatePacket(buffer, null);
			// After the factory parses the nested request, the position jumps to its start plus
			// the declared length. The accept flag is then read from the end of the sender's
			// nested body, even if the parser consumed fewer bytes.
			buffer.position(subpacketStart_1 + subpacketLength_1);
			accept = protocol.ReadBool(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteShort(buffer, 0);
			gameRequest.SetPacketId(pf.GetPacketId(gameRequest));
			gameRequest.WritePacketBody(protocol, buffer, pf);
			protocol.WriteBool(buffer, accept);
		}
	}
}
