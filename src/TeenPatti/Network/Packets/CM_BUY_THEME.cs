/*
 * Carries one theme id as an int. ReadPacketData and WritePacketData handle that single field in
 * the same way, so a written packet reads back unchanged.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class CM_BUY_THEME : Packet {
		public int themeId;
		public CM_BUY_THEME() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.themeId = protocol.ReadInt (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteInt (buffer, this.themeId);
		}
	}
}
