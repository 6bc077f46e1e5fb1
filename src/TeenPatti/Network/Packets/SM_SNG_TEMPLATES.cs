/*
 * Sends the list of sng templates. Each template is a nested SngTemplatePD behind a short length,
 * and the whole list is preceded by a short count.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SM_SNG_TEMPLATES : Packet {
		public SngTemplatePD[] templates;
		public SM_SNG_TEMPLATES() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.templates = new SngTemplatePD[(int) buffer.getShort()];
			for (int i = 0; i < templates.Length; ++i) {
				int length = (int) protocol.ReadShort (buffer);
				int endPosition = buffer.Position + length;
				// The cast throws InvalidCastException if the factory returns anything other than
				// SngTemplatePD.
				templates [i] = (SngTemplatePD) pf.CreatePacket (buffer, null);
				// Moving to endPosition keeps the next template aligned even if the factory read
				// fewer or more bytes than the length declared.
				buffer.position(endPosition);
			}
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteShort (buffer, templates.Length);

			for (int i = 0; i < templates.Length; ++i) {
				// The zero short fills the length slot the reader expects before each template.
				protocol.WriteShort (buffer, 0);
				templates [i].SetPacketId (pf.GetPacketId (templates [i]));
				templates [i].WritePacketBody (protocol, buffer, pf);
			}
		}
	}
}
