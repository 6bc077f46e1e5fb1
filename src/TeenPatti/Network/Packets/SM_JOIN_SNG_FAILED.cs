/*
 * Reports why joining an sng failed. The reason enum is read through ReadEnum and written by
 * casting it to a single byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

using TeenPatti.Game.Sng;

namespace TeenPatti.Network.Packets {
	public class SM_JOIN_SNG_FAILED : Packet {
		public SngJoinFailReason reason;
		public SM_JOIN_SNG_FAILED() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.reason = (SngJoinFailReason) protocol.ReadEnum(buffer, typeof(SngJoinFailReason));
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// Only the low eight bits of the enum value survive this cast.
			protocol.WriteByte (buffer, (byte) this.reason);
		}
	}
}
