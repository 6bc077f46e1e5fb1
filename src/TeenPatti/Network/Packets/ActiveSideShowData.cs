/*
 * Carries the two seat ids of a side-show pair: WritePacketData writes requester then requested,
 * followed by whatever the base SideShowData writes, and ReadPacketData takes them back in exactly
 * that order.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class ActiveSideShowData : SideShowData
	{
		public byte requesterSeatId;

		public byte requestedSeatId;

		public ActiveSideShowData()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.requesterSeatId = protocol.ReadByte(buffer);
			this.requestedSeatId = protocol.ReadByte(buffer);
			base.ReadPacketData(protocol, buffer, pf);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, this.requesterSeatId);
			protocol.WriteByte(buffer, this.requestedSeatId);
			base.WritePacketData(protocol, buffer, pf);
		}
	}
}
