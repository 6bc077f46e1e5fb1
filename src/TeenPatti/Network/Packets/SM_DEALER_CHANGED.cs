/*
 * Announces a dealer change as the new dealer id (an int) followed by a seat byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_DEALER_CHANGED : Packet
	{
		public int newDealerId;
		public byte playerSeat;

		public SM_DEALER_CHANGED()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			newDealerId = protocol.ReadInt(buffer);
			// This is read after the int id. If only one side changed the order, every byte of the
			// body would be misread.
			playerSeat = protocol.ReadByte(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, newDealerId);
			protocol.WriteByte(buffer, playerSeat);
		}
	}
}
