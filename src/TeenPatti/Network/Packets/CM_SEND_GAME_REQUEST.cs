/*
 * Asks to send a friend a game request for a table, as two longs: the table id first, then the
 * friend id.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_SEND_GAME_REQUEST : Packet
	{
		public long tableId;
		public long friendId;

		public CM_SEND_GAME_REQUEST()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			// Both fields are longs, so swapping these two reads would exchange the ids without
			// any error.
			tableId = protocol.ReadLong(buffer);
			friendId = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, tableId);
			protocol.WriteLong(buffer, friendId);
		}
	}
}
