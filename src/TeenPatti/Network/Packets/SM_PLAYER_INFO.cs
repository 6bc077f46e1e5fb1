/*
 * Sends a player profile: two nested packets, PlayerInfoPacketData and then PublicPlayerStats,
 * each behind its own short length slot, followed by gold as an int and total spend as a double.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_PLAYER_INFO : Packet
	{
		public PlayerInfoPacketData info;
		public PublicPlayerStats stats;
		public int gold;
		public double totalDollarsSpent;

		public SM_PLAYER_INFO()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			int subpacketLength_1 = protocol.ReadShort(buffer);
			int subpacketStart_1 = buffer.Position;
			info = (PlayerInfoPacketData)pf.CreatePacket(buffer, null);
			// Seeking to each nested packet's declared end before the next read keeps the stats,
			// gold and spend reads aligned with what the sender wrote.
			buffer.position(subpacketStart_1 + subpacketLength_1);
			int subpacketLength_2 = protocol.ReadShort(buffer);
			int subpacketStart_2 = buffer.Position;
			stats = (PublicPlayerStats)pf.CreatePacket(buffer, null);
			buffer.position(subpacketStart_2 + subpacketLength_2);
			gold = protocol.ReadInt(buffer);
			totalDollarsSpent = protocol.ReadDouble(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteShort(buffer, 0);
			// info and stats must both be non-null. Each gets its id from the factory before its
			// body is written, and the reader rebuilds each with CreatePacket on the factory.
			info.SetPacketId(pf.GetPacketId(info));
			info.WritePacketBody(protocol, buffer, pf);
			protocol.WriteShort(buffer, 0);
			stats.SetPacketId(pf.GetPacketId(stats));
			stats.WritePacketBody(protocol, buffer, pf);
			protocol.WriteInt(buffer, gold);
			protocol.WriteDouble(buffer, totalDollarsSpent);
		}
	}
}
