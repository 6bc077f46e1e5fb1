/*
 * Carries a single string, matId, through the protocol's string codec. The body holds nothing
 * else, so reader and writer agree as long as each handles exactly one string.
 */
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class CM_MAT_ID : BranoVex.Network.Packets.Packet {
		public string matId;
		
		public CM_MAT_ID ()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			matId = protocol.ReadString(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteString(buffer, matId);
		}
	}
}
