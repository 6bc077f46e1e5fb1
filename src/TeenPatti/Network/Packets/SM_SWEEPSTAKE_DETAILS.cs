/*
 * Carries the full details of one sweepstake as a single nested SweepStakeInfo behind a short
 * length.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SM_SWEEPSTAKE_DETAILS : Packet {
		public SweepStakeInfo info;

		public SM_SWEEPSTAKE_DETAILS() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			int length = (int) protocol.ReadShort (buffer);
			int endPosition = buffer.Position + length;
			// The cast throws InvalidCastException if the factory builds another type.
			this.info = (SweepStakeInfo) pf.CreatePacket (buffer, null);
			// Skipping to endPosition makes the declared length, not what the factory consumed,
			// decide where this packet's data ends.
			buffer.position(endPosition);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// Writes the length slot, then the factory's id for info and its body. A null info
			// throws NullReferenceException.
			protocol.WriteShort (buffer, 0);
			info.SetPacketId (pf.GetPacketId (info));
			info.WritePacketBody (protocol, buffer, pf);
		}
	}
}
