using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	/// <summary>
	/// Has an empty body on both sides, so the packet's type alone signals the request.
	/// </summary>
	public class CM_REQUEST_SWEEPSTAKE_LIST : Packet {
		public CM_REQUEST_SWEEPSTAKE_LIST() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
		}
	}
}
