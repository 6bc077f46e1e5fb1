/*
 * Carries two strings, matId then androidId, through the protocol's string codec. The write order
 * is the wire layout, so swapping the two lines on only one side would hand each value to the
 * other field.
 */
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class CM_ADDITIONAL_IDS : BranoVex.Network.Packets.Packet {
		public string matId;
        public string androidId;
		
		public CM_ADDITIONAL_IDS ()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			matId = protocol.ReadString(buffer);
            androidId = protocol.ReadString(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteString(buffer, matId);
            protocol.WriteString(buffer, androidId);
		}
	}
}
