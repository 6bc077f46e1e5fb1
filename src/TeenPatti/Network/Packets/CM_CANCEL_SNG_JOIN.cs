using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	/// <summary>
	/// Has no payload because both read and write are empty, so the packet's type alone carries its
	/// meaning.
	/// </summary>
	public class CM_CANCEL_SNG_JOIN : Packet {
		public CM_CANCEL_SNG_JOIN() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
		}
	}
}
