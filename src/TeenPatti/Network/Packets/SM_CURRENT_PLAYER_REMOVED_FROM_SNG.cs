/*
 * Tells the client why it was taken out of an sng waiting list. The reason enum is read through
 * ReadEnum and written as a single byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

using TeenPatti.Game.Sng;

namespace TeenPatti.Network.Packets {
	public class SM_CURRENT_PLAYER_REMOVED_FROM_SNG : Packet {
		public SngRemovedFromWaitingReason reason;
		public SM_CURRENT_PLAYER_REMOVED_FROM_SNG() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.reason = (SngRemovedFromWaitingReason) protocol.ReadEnum(buffer, typeof(SngRemovedFromWaitingReason));
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// The cast to byte keeps only the low eight bits, so an enum value above 255 would be
			// sent as a different number.
			protocol.WriteByte (buffer, (byte) this.reason);
		}
	}
}
