using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	/// <summary>
	/// Has no body in either direction, so receiving this packet type is itself the whole message.
	/// </summary>
	public class SM_NO_SWEEP_STAKES : Packet {
		public SM_NO_SWEEP_STAKES() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
		}
	}
}
