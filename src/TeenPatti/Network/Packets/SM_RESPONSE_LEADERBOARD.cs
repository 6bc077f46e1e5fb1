/*
 * Answers a leaderboard request with framed LeaderBoardPlayer rows followed by the leaderboard
 * type. The type comes after the list here, whereas in the request it comes first.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;
using TeenPatti.Leaderboard;


namespace TeenPatti.Network.Packets {
	public class SM_RESPONSE_LEADERBOARD : BranoVex.Network.Packets.Packet {
		public LeaderBoardPlayer[] leaderBoardPlayer;
		public LeaderboardType leaderBoardType;
		
		public SM_RESPONSE_LEADERBOARD ()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			leaderBoardPlayer = new LeaderBoardPlayer[(int) buffer.getShort()];
			for(int i = 0; i < leaderBoardPlayer.Length; i++) {
				int packetLength = protocol.ReadShort(buffer);
				int pos = buffer.Position;
				leaderBoardPlayer[i] = (LeaderBoardPlayer) pf.CreatePacket( buffer, null );
				buffer.position(pos + packetLength);
			}
            // The type is read only after every row frame has been skipped to its end, so a row
            // that misreads its own body still leaves this byte in place.
            leaderBoardType = (LeaderboardType)protocol.ReadEnum(buffer, typeof(LeaderboardType));
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteShort(buffer, leaderBoardPlayer.Length);
			for(int i = 0; i < leaderBoardPlayer.Length; i++) {
				protocol.WriteShort(buffer, 0);
				leaderBoardPlayer[i].SetPacketId(pf.GetPacketId(leaderBoardPlayer[i]));
				leaderBoardPlayer[i].WritePacketBody(protocol, buffer, pf);
			}
			// The type is written as one byte after the rows, matching the ReadEnum at the end of
			// the reader.
			protocol.WriteByte(buffer, (byte) leaderBoardType);
		}
	}
}
