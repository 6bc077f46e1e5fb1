/*
 * Wraps one TableSeatPacketData as a framed nested packet: writing puts a short 0 length slot,
 * sets the seat's packet id from the factory and writes its body; reading takes the length, builds
 * the seat via the factory and skips to start plus length.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_NEW_TABLE_SEAT : Packet
	{
		public TableSeatPacketData tableSeat;

		public SM_NEW_TABLE_SEAT()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			int packetLength = protocol.ReadShort(buffer);
			int packetDataStart = buffer.Position;
			this.tableSeat = (TableSeatPacketData)pf.CreatePacket(buffer, null);
			buffer.position(packetDataStart + packetLength);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteShort(buffer, 0);
			this.tableSeat.SetPacketId(pf.GetPacketId(this.tableSeat));
			this.tableSeat.WritePacketBody(protocol, buffer, pf);
		}
	}
}
