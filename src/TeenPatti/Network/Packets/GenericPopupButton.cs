/*
 * Describes one popup button: four floats for size and offset, a label, two int colors and a
 * nested ClientActionLinkInfo packet. Read-only properties expose these fields to code that works
 * through IGenericPopupButton.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;
using BranoVex.Interface.Common.PopupGeneric;

namespace TeenPatti.Network.Packets {
	public class GenericPopupButton : BranoVex.Network.Packets.Packet, IGenericPopupButton {
		public float width;
		public float height;
		public float offsetX;
		public float offsetY;
		public string text;
		public int textColor;
		public int backgroundColor;
		public ClientActionLinkInfo link;
		
		public GenericPopupButton()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			width = protocol.ReadFloat(buffer);
			height = protocol.ReadFloat(buffer);
			offsetX = protocol.ReadFloat(buffer);
			offsetY = protocol.ReadFloat(buffer);
			text = protocol.ReadString(buffer);
			textColor = protocol.ReadInt(buffer);
			backgroundColor = protocol.ReadInt(buffer);
			// The link is framed: a short length, then the nested packet, which the factory builds
			// from the buffer. The length lets the reader land after the link however many bytes
			// CreatePacket consumed.
			int packetLength_link = protocol.ReadShort(buffer);
			int pos_link = buffer.Position;
			link = (ClientActionLinkInfo) pf.CreatePacket(buffer, null);
			// Jumps to the end of the frame. For example, a length of 12 with the body starting at
			// position 40 leaves the buffer at 52.
			buffer.position(pos_link + packetLength_link);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteFloat(buffer, width);
			protocol.WriteFloat(buffer, height);
			protocol.WriteFloat(buffer, offsetX);
			protocol.WriteFloat(buffer, offsetY);
			protocol.WriteString(buffer, text);
			protocol.WriteInt(buffer, textColor);
			protocol.WriteInt(buffer, backgroundColor);
			// Puts a short length slot ahead of the link body, matching the frame the reader
			// expects; link must be non-null before this method runs.
			protocol.WriteShort(buffer, 0);
			// Stamps the link with the id the factory gives its type, then writes its body.
			link.SetPacketId(pf.GetPacketId(link));
			link.WritePacketBody(protocol, buffer, pf);
		}
		
		#region IGenericPopupButton implementation
		public float Width {
			get {
				return width;
			}
		}
		
		public float Height {
			get {
				return height;
			}
		}
		
		public float OffsetX {
			get {
				return offsetX;
			}
		}
		
		public float OffsetY {
			get {
				return offsetY;
			}
		}
		
		public string Text {
			get {
				return text;
			}
		}
		
		public int TextColor {
			get {
				return textColor;
			}
		}
		
		public int BackgroundColor {
			get {
				return backgroundColor;
			}
		}
		
		public IClientActionLinkInfo Link {
			get {
				return link;
			}
		}
		#endregion
		#region IPacket implementation
		/// <summary>
		/// These explicit interface members forward to the inherited Packet methods, so callers
		/// holding only an IGenericPopupButton can still stamp and serialize the button.
		/// </summary>
		void IGenericPopupButton.SetPacketId (BranoVex.Network.Packets.PacketId packetId)
		{
			this.SetPacketId(packetId);
		}
		
		void IGenericPopupButton.WritePacketBody (BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf)
		{
			this.WritePacketBody(protocol, buffer, pf);
		}
		#endregion
	}
}
