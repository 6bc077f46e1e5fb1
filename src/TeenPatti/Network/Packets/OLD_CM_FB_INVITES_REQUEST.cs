/*
 * Same framing as the string-based invite list, but here each id is a long. The payload is a short
 * count followed by that many longs.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class OLD_CM_FB_INVITES_REQUEST : Packet {
		public long[] allFbInvitesId;
		public OLD_CM_FB_INVITES_REQUEST() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// A count of zero produces an empty array and leaves the buffer just past the count.
			this.allFbInvitesId = new long[(int) buffer.getShort()];
			for (int i = 0; i < allFbInvitesId.Length; ++i) {
				allFbInvitesId [i] = protocol.ReadLong (buffer);
			}
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// Throws NullReferenceException if allFbInvitesId is null, because Length is read
			// before anything else is written.
			protocol.WriteShort (buffer, allFbInvitesId.Length);
			for (int i = 0; i < allFbInvitesId.Length; ++i) {
				protocol.WriteLong (buffer, allFbInvitesId [i]);
			}
		}
	}
}
