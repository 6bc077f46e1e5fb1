/*
 * Sends a list of invite ids as strings, framed by a short count followed by each string in array
 * order.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class CM_FB_INVITES_REQUEST : Packet {
		public string[] allFbInvitesId;
		public CM_FB_INVITES_REQUEST() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// The element count comes straight from the buffer as a short, and a count of zero
			// yields an empty array with no strings read.
			this.allFbInvitesId = new string[(int) buffer.getShort()];
			for (int i = 0; i < allFbInvitesId.Length; ++i) {
				allFbInvitesId [i] = protocol.ReadString (buffer);
			}
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// Throws NullReferenceException if allFbInvitesId was never assigned, and an array
			// longer than a short can hold cannot be described by this count.
			protocol.WriteShort (buffer, allFbInvitesId.Length);
			for (int i = 0; i < allFbInvitesId.Length; ++i) {
				protocol.WriteString (buffer, allFbInvitesId [i]);
			}
		}
	}
}
