/*
 * Asks for a slice of one leaderboard: a leaderboard type, then two ints, start and end, read and
 * written in that order.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;
using TeenPatti.Leaderboard;


namespace TeenPatti.Network.Packets {
	public class CM_REQUEST_LEADERBOARD : BranoVex.Network.Packets.Packet {
		public LeaderboardType leaderBoardType;
		
		public int start;
		public int end;
		
		public CM_REQUEST_LEADERBOARD ()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
            // The type is read with ReadEnum but written as one byte, so only enum values 0 to 255
            // survive the round trip.
            leaderBoardType = (LeaderboardType)protocol.ReadEnum(buffer, typeof(LeaderboardType));
			start = protocol.ReadInt(buffer);
			end = protocol.ReadInt(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteByte(buffer, (byte) leaderBoardType);
			// start and end pass through unchecked; nothing here requires start <= end or
			// non-negative values.
			protocol.WriteInt(buffer, start);
			protocol.WriteInt(buffer, end);
		}
	}
}
