using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	/// <summary>
	/// Carries one long id. ReadPacketData and WritePacketData mirror each other, so the id written
	/// is the id read back.
	/// </summary>
	public class CM_SWEEPSTAKE_RANKING : Packet {
		public long id;
		public CM_SWEEPSTAKE_RANKING() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.id = protocol.ReadLong (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteLong (buffer, this.id);
		}
	}
}
