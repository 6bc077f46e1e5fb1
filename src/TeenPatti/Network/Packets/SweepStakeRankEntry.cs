using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	/// <summary>
	/// Holds one player's row in a sweepstake ranking. Ids, name, score and rank travel in a fixed
	/// order, and the row appears both inside SweepStakeRanking and alone as the player's own rank.
	/// </summary>
	public class SweepStakeRankEntry : Packet {
		public long playerId;
		/// <summary>
		/// Still read and written as a long between playerId and userName, so the positions of the
		/// later fields depend on it staying there.
		/// </summary>
		public long removed_facebookId;
		public string userName;
		public long score;
		public int rank;
		/// <summary>
		/// The string facebookId is the last field on the wire, after rank.
		/// </summary>
		public string facebookId;
		public SweepStakeRankEntry() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.playerId = protocol.ReadLong (buffer);
			this.removed_facebookId = protocol.ReadLong (buffer);
			this.userName = protocol.ReadString (buffer);
			this.score = protocol.ReadLong (buffer);
			// rank is an int while score is a long, so their slot widths differ and their order
			// must stay fixed.
			this.rank = protocol.ReadInt (buffer);
			this.facebookId = protocol.ReadString (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteLong (buffer, this.playerId);
			protocol.WriteLong (buffer, this.removed_facebookId);
			protocol.WriteString (buffer, this.userName);
			protocol.WriteLong (buffer, this.score);
			protocol.WriteInt (buffer, this.rank);
			protocol.WriteString (buffer, this.facebookId);
		}
	}
}
