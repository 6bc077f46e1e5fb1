/*
 * Notifies the client: message text, a NotificationStyle byte, a framed nested
 * ClientActionLinkInfo, then a title string, in that order.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_NOTIFICATION : BranoVex.Network.Packets.Packet {
		public string message;
		public BranoVex.Notification.NotificationStyle style;
		public ClientActionLinkInfo link;
		
		public string title;
		
		public SM_NOTIFICATION()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			message = protocol.ReadString(buffer);
			style = (BranoVex.Notification.NotificationStyle) protocol.ReadEnum(buffer, typeof(BranoVex.Notification.NotificationStyle));
			int packetLength_link = protocol.ReadShort(buffer);
			int pos_link = buffer.Position;
			link = (ClientActionLinkInfo) pf.CreatePacket(buffer, null);
			// Moving to the frame end before reading title matters. Without it, any bytes of the
			// link frame that the factory left unread would be taken as the start of the title.
			buffer.position(pos_link + packetLength_link);
			
			title = protocol.ReadString(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteString(buffer, message);
			// style is written as one byte, so values above 255 lose their high bits.
			protocol.WriteByte(buffer, (byte) style);
			protocol.WriteShort(buffer, 0);
			link.SetPacketId(pf.GetPacketId(link));
			link.WritePacketBody(protocol, buffer, pf);
			
			protocol.WriteString(buffer, title);
		}
	}
}
