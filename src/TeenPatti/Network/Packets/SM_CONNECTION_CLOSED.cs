/*
 * Tells the client why the connection closed, as a single ConnectionCloseReason. The class is also
 * marked with PacketForceHandledAfterDC.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_CONNECTION_CLOSED : BranoVex.Network.Packets.Packet, BranoVex.Network.Packets.PacketForceHandledAfterDC {
		public BranoVex.Network.ConnectionCloseReason reason;
		
		public SM_CONNECTION_CLOSED()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			// The reason is read with ReadEnum but written as one byte, so a reason value above
			// 255 would lose its high bits on write.
			reason = (BranoVex.Network.ConnectionCloseReason) protocol.ReadEnum(buffer, typeof(BranoVex.Network.ConnectionCloseReason));
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteByte(buffer, (byte) reason);
		}
	}
}
