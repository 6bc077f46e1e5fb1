/*
 * Sends one int, the requested dealer id. Both methods handle only that field, so the body is a
 * single int that the two sides must agree on.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_CHANGE_DEALER : Packet
	{
		public int newDealerId;

		public CM_CHANGE_DEALER()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			newDealerId = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, newDealerId);
		}
	}
}
