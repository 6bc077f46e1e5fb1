/*
 * Describes a popup: an image string and an array of GenericPopupButton packets, each stored as a
 * framed nested packet. The Image and Buttons properties expose them through IGenericPopupInfo.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;
using BranoVex.Interface.Common.PopupGeneric;

namespace TeenPatti.Network.Packets {
	public class GenericPopupInfo : BranoVex.Network.Packets.Packet, IGenericPopupInfo {
		public string image;
		public GenericPopupButton[] buttons;
		
		public GenericPopupInfo()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			image = protocol.ReadString(buffer);
			// The button count is a short read straight off the buffer. A count of zero yields an
			// empty array and skips the loop; a negative count makes the allocation throw.
			buttons = new GenericPopupButton[(int) buffer.getShort()];
			for(int i = 0; i < buttons.Length; i++) {
				int packetLength = protocol.ReadShort(buffer);
				int pos = buffer.Position;
				buttons[i] = (GenericPopupButton) pf.CreatePacket(buffer, null);
				buffer.position(pos + packetLength);
			}
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteString(buffer, image);
			protocol.WriteShort(buffer, buttons.Length);
			for(int i = 0; i < buttons.Length; i++) {
				protocol.WriteShort(buffer, 0);
				buttons[i].SetPacketId(pf.GetPacketId(buttons[i]));
				buttons[i].WritePacketBody(protocol, buffer, pf);
			}
		}
		
		#region IGenericPopupInfo implementation
		public string Image {
			get {
				return image;
			}
		}
		
		/// <summary>
		/// Hands out the same array through array covariance rather than a copy, so changes to its
		/// elements show up in this packet.
		/// </summary>
		public IGenericPopupButton[] Buttons {
			get {
				return buttons;
			}
		}
		#endregion
	}
}
