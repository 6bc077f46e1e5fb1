/*
 * Carries an int chips reward. Reading and writing handle this one field the same way, so it
 * round-trips unchanged.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SM_FB_INVITE_RESPONSE : Packet {
		public int chipsReward;
		public SM_FB_INVITE_RESPONSE() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.chipsReward = protocol.ReadInt (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteInt (buffer, chipsReward);
		}
	}
}
