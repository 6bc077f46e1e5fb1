/*
 * Wraps an array of SweepStakeRankEntry. A short count comes first, then each entry as a short
 * length followed by a factory-built body.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SweepStakeRanking : Packet {
		public SweepStakeRankEntry[] entries;

		public SweepStakeRanking() {
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.entries = new SweepStakeRankEntry[(int) buffer.getShort()];
			for (int i = 0; i < entries.Length; ++i) {
				int length = (int) protocol.ReadShort (buffer);
				int endPosition = buffer.Position + length;
				// The cast throws InvalidCastException if the factory returns a type other than
				// SweepStakeRankEntry.
				entries [i] = (SweepStakeRankEntry) pf.CreatePacket (buffer, null);
				// Seeking to the declared end keeps each entry boundary set by its length prefix.
				buffer.position(endPosition);
			}
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// Throws NullReferenceException if entries is null. An empty array writes only the
			// zero count.
			protocol.WriteShort (buffer, entries.Length);

			for (int i = 0; i < entries.Length; ++i) {
				protocol.WriteShort (buffer, 0);
				entries [i].SetPacketId (pf.GetPacketId (entries [i]));
				entries [i].WritePacketBody (protocol, buffer, pf);
			}
		}
	}
}
