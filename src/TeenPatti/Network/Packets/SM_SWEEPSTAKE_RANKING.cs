/*
 * Sends a sweepstake's ranking. It starts with a long sweepstake id, then a nested
 * SweepStakeRanking, then the requesting player's own SweepStakeRankEntry, each nested part behind
 * a short length.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SM_SWEEPSTAKE_RANKING : Packet {
		public long sweepStakeId;
		public SweepStakeRanking ranking;
		public SweepStakeRankEntry thisPlayerRank;

		public SM_SWEEPSTAKE_RANKING() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.sweepStakeId = protocol.ReadLong (buffer);
			// The ranking's length fixes where the player's own entry begins, whatever the nested
			// reader consumed.
			int rankingLength = (int) protocol.ReadShort (buffer);
			int rankingEndPosition = buffer.Position + rankingLength;
			this.ranking = (SweepStakeRanking) pf.CreatePacket (buffer, null);
			buffer.position(rankingEndPosition);

			// The player's own entry is read as a separate section after the whole ranking, so it
			// is not counted among the ranking's entries.
			int thisPlayerRankLength = (int) protocol.ReadShort (buffer);
			int thisPlayerRankEndPosition = buffer.Position + thisPlayerRankLength;
			this.thisPlayerRank = (SweepStakeRankEntry) pf.CreatePacket (buffer, null);
			buffer.position(thisPlayerRankEndPosition);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// The write order is id, ranking, then own entry, mirroring ReadPacketData. A null
			// ranking or thisPlayerRank throws NullReferenceException.
			protocol.WriteLong (buffer, this.sweepStakeId);
			protocol.WriteShort (buffer, 0);
			this.ranking.SetPacketId (pf.GetPacketId (this.ranking));
			this.ranking.WritePacketBody (protocol, buffer, pf);

			protocol.WriteShort (buffer, 0);
			this.thisPlayerRank.SetPacketId (pf.GetPacketId (this.thisPlayerRank));
			this.thisPlayerRank.WritePacketBody (protocol, buffer, pf);
		}
	}
}
