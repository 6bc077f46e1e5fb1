/*
 * Wraps updated PublicPlayerStats as one nested packet, with the same length-slot framing that
 * SM_PLAYER_INFO uses for its stats.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_STATS_UPDATED : Packet
	{
		public PublicPlayerStats stats;

		public SM_STATS_UPDATED()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			int subpacketLength_1 = protocol.ReadShort(buffer);
			int subpacketStart_1 = buffer.Position;
			stats = (PublicPlayerStats)pf.CreatePacket(buffer, null);
			// Skipping to the declared end leaves the buffer past the stats body, whatever the
			// stats parser consumed.
			buffer.position(subpacketStart_1 + subpacketLength_1);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteShort(buffer, 0);
			stats.SetPacketId(pf.GetPacketId(stats));
			stats.WritePacketBody(protocol, buffer, pf);
		}
	}
}
