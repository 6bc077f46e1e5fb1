/*
 * Carries one int, the id of the sng template to join. The read and write sides handle that single
 * field in matching order.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class CM_JOIN_SNG : Packet {
		public int sngTemplateId;
		public CM_JOIN_SNG() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.sngTemplateId = protocol.ReadInt (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteInt (buffer, sngTemplateId);
		}
	}
}
