/*
 * Updates the chips at one seat, as the seat byte first and then the chips as a long.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_PLAYER_AT_TABLE_CHIPS_UPDATED : Packet
	{
		public byte seatId;
		public long chips;

		public SM_PLAYER_AT_TABLE_CHIPS_UPDATED()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			seatId = protocol.ReadByte(buffer);
			// The body has no field markers and relies on order alone, so chips must be read only
			// after the seat byte.
			chips = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, seatId);
			protocol.WriteLong(buffer, chips);
		}
	}
}
