/*
 * Body is a single long tableId; ReadPacketData and WritePacketData each move exactly that one
 * value with matching protocol calls.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_REMOVED_FROM_TABLE_TIMEDOUT : Packet
	{
		public long tableId;

		public SM_REMOVED_FROM_TABLE_TIMEDOUT()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.tableId = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, this.tableId);
		}
	}
}
