/*
 * Names the table to leave by a single long id. The body holds nothing else, and ReadPacketData
 * mirrors WritePacketData field for field.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_LEAVE_TABLE : Packet
	{
		public long tableId;

		public CM_LEAVE_TABLE()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			tableId = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, tableId);
		}
	}
}
