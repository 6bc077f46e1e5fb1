/*
 * Announces a dealer tip as the tipping player's seat byte followed by the amount as an int.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_PLAYER_TIPPED_DEALER : Packet
	{
		public byte seatIndex;
		public int amount;

		public SM_PLAYER_TIPPED_DEALER()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			seatIndex = protocol.ReadByte(buffer);
			// The amount has the same int width as CM_TIP_DEALER's amount and is read after the
			// seat byte.
			amount = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, seatIndex);
			protocol.WriteInt(buffer, amount);
		}
	}
}
