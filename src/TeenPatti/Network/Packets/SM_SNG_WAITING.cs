/*
 * Shows a waiting sng. It holds one nested template followed by a list of waiting players, and
 * each nested part has a short length before it.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SM_SNG_WAITING : Packet {
		public SngTemplatePD sngTemplate;
		public SngWaitingPlayerInfo[] players;
		public SM_SNG_WAITING() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			int sngTemplateSize = (int) protocol.ReadShort (buffer);
			int sngTemplateEndPosition = buffer.Position + sngTemplateSize;
			// The template is read first and the player list only after the cursor has moved to
			// the template's declared end, so the order of the two sections is fixed.
			this.sngTemplate = (SngTemplatePD) pf.CreatePacket (buffer, null);
			buffer.position(sngTemplateEndPosition);

			// The player count is a short read from the buffer. Zero gives an empty array and no
			// player records are read.
			this.players = new SngWaitingPlayerInfo[(int) buffer.getShort()];
			for (int i = 0; i < players.Length; ++i) {
				int length = (int) protocol.ReadShort (buffer);
				int endPosition = buffer.Position + length;
				players [i] = (SngWaitingPlayerInfo) pf.CreatePacket (buffer, null);
				buffer.position(endPosition);
			}
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// Throws NullReferenceException if sngTemplate is null, since it is used right after
			// this write.
			protocol.WriteShort (buffer, 0);
			this.sngTemplate.SetPacketId (pf.GetPacketId (this.sngTemplate));
			this.sngTemplate.WritePacketBody (protocol, buffer, pf);

			// The player list is written after the template to match the read order.
			protocol.WriteShort (buffer, players.Length);
			for (int i = 0; i < players.Length; ++i) {
				protocol.WriteShort (buffer, 0);
				players [i].SetPacketId (pf.GetPacketId (players [i]));
				players [i].WritePacketBody (protocol, buffer, pf);
			}
		}
	}
}
