/*
 * Body is one byte seatIndex, so only indexes 0 to 255 can be expressed; reading and writing each
 * move exactly that byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_REMOVE_TABLE_SEAT : Packet
	{
		public byte seatIndex;

		public SM_REMOVE_TABLE_SEAT()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.seatIndex = protocol.ReadByte(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, this.seatIndex);
		}
	}
}
