/*
 * Carries one long player id, the body's only field. Changing its type means changing both methods
 * together.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_JOIN_OTHER_GAME : Packet
	{
		public long playerId;

		public CM_JOIN_OTHER_GAME()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			playerId = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, playerId);
		}
	}
}
