/*
 * Reports a failed gift purchase as the gift id (an int) followed by a GiftPurchaseFailReason sent
 * as one byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti;

namespace TeenPatti.Network.Packets
{
	public class SM_BUY_GIFT_FAILED : Packet
	{
		public int giftId;
		public TeenPatti.Gift.GiftPurchaseFailReason failReason;

		public SM_BUY_GIFT_FAILED()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			giftId = protocol.ReadInt(buffer);
			failReason = (TeenPatti.Gift.GiftPurchaseFailReason)protocol.ReadEnum(buffer, typeof(TeenPatti.Gift.GiftPurchaseFailReason));
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, giftId);
			// Because of the byte cast, reason values must stay within 0–255 for ReadEnum to read
			// them back.
			protocol.WriteByte(buffer, (byte)failReason);
		}
	}
}
