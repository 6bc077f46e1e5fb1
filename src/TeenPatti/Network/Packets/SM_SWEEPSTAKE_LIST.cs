/*
 * Combines one full SweepStakeInfo with a list of short entries. The nested info comes first
 * behind a short length, followed by a short count and then each entry behind its own length.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SM_SWEEPSTAKE_LIST : Packet {
		public SweepStakeInfo lastSweepStake;
		public SweepStakeShortInfo[] list;

		public SM_SWEEPSTAKE_LIST() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// The info section is framed separately from the list. For example, a length of 50
			// read at Position 10 puts the list count at position 60.
			int length = (int) protocol.ReadShort (buffer);
			int endPosition = buffer.Position + length;
			this.lastSweepStake = (SweepStakeInfo) pf.CreatePacket (buffer, null);
			buffer.position(endPosition);

			// A count of zero leaves list empty while lastSweepStake is still read.
			this.list = new SweepStakeShortInfo[(int) buffer.getShort()];
			for (int i = 0; i < list.Length; ++i) {
				int len = (int) protocol.ReadShort (buffer);
				int endPos = buffer.Position + len;
				list [i] = (SweepStakeShortInfo) pf.CreatePacket (buffer, null);
				buffer.position(endPos);
			}
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// lastSweepStake must not be null, because it is written before the list and
			// dereferenced right away.
			protocol.WriteShort (buffer, 0);
			this.lastSweepStake.SetPacketId (pf.GetPacketId (this.lastSweepStake));
			this.lastSweepStake.WritePacketBody (protocol, buffer, pf);

			protocol.WriteShort (buffer, list.Length);
			// Each entry gets a zero length short, then the factory's id, then its body, matching
			// the per-entry read loop.
			for (int i = 0; i < list.Length; ++i) {
				protocol.WriteShort (buffer, 0);
				list [i].SetPacketId (pf.GetPacketId (list [i]));
				list [i].WritePacketBody (protocol, buffer, pf);
			}
		}
	}
}
