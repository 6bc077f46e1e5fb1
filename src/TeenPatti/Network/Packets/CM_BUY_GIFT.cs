/*
 * Carries a gift id and the target seats, as an int id, then a short count, then one byte per
 * seat. ReadPacketData must take these fields in the same order that WritePacketData writes them.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_BUY_GIFT : Packet
	{
		public int giftId;
		public byte[] targetSeats;

		public CM_BUY_GIFT()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			giftId = protocol.ReadInt(buffer);
			// The count comes from buffer.getShort. A zero count gives an empty array and the loop
			// reads no seat bytes.
			targetSeats = new byte[buffer.getShort()];
			for (int arrayIndex_1 = 0; arrayIndex_1 < targetSeats.Length; ++arrayIndex_1)
			{
				targetSeats[arrayIndex_1] = protocol.ReadByte(buffer);
			}
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, giftId);
			// targetSeats must be set before writing, because its Length is taken here.
			protocol.WriteShort(buffer, targetSeats.Length);
			for (int arrayIndex_1 = 0; arrayIndex_1 < targetSeats.Length; ++arrayIndex_1)
			{
				protocol.WriteByte(buffer, targetSeats[arrayIndex_1]);
			}
		}
	}
}
