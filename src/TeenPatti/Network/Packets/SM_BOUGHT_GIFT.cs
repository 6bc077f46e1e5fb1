/*
 * Announces a bought gift in this order on both sides: a nested GiftPacketData, the recipient
 * seats with a short count, the buyer's seat byte, and an int notGifted.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_BOUGHT_GIFT : Packet
	{
		public GiftPacketData gift;
		public byte[] seatIndexes;
		public byte buyerSeat;
		public int notGifted;

		public SM_BOUGHT_GIFT()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			int subpacketLength_1 = protocol.ReadShort(buffer);
			int subpacketStart_1 = buffer.Position;
			gift = (GiftPacketData)pf.CreatePacket(buffer, null);
			// The position moves to the gift's declared end, so the seat count is read at the
			// right offset however much the gift parser consumed.
			buffer.position(subpacketStart_1 + subpacketLength_1);
			seatIndexes = new byte[buffer.getShort()];
			for (int arrayIndex_1 = 0; arrayIndex_1 < seatIndexes.Length; ++arrayIndex_1)
			{
				seatIndexes[arrayIndex_1] = protocol.ReadByte(buffer);
			}
			buyerSeat = protocol.ReadByte(buffer);
			notGifted = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteShort(buffer, 0);
			gift.SetPacketId(pf.GetPacketId(gift));
			gift.WritePacketBody(protocol, buffer, pf);
			// seatIndexes must be non-null here. An empty array writes a zero count and no seat
			// bytes.
			protocol.WriteShort(buffer, seatIndexes.Length);
			for (int arrayIndex_1 = 0; arrayIndex_1 < seatIndexes.Length; ++arrayIndex_1)
			{
				protocol.WriteByte(buffer, seatIndexes[arrayIndex_1]);
			}
			protocol.WriteByte(buffer, buyerSeat);
			protocol.WriteInt(buffer, notGifted);
		}
	}
}
