/*
 * Carries a theme id and a seat id, which the read and the write handle in the same order: the int
 * first, then the byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_TABLE_THEME_CHANGED : Packet
	{
		public int themeId;
		public byte seatId;

		protected override void ReadPacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			// Must stay in the same order as the writes below, or the seat id would be read from
			// the theme id's bytes.
			themeId = protocol.ReadInt(buffer);
			seatId = protocol.ReadByte(buffer);
		}

		protected override void WritePacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt (buffer, themeId);
			protocol.WriteByte (buffer, seatId);
		}

	}
}
