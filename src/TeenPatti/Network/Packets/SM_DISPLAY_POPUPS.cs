/*
 * Sends a list of GenericPopupInfo packets to display. It uses a short count, then a short length
 * and a factory-built packet per popup, and each popup nests its own framed buttons.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_DISPLAY_POPUPS : BranoVex.Network.Packets.Packet {
		public GenericPopupInfo[] popups;
		
		public SM_DISPLAY_POPUPS()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			popups = new GenericPopupInfo[(int) buffer.getShort()];
			for(int i = 0; i < popups.Length; i++) {
				int packetLength = protocol.ReadShort(buffer);
				int pos = buffer.Position;
				// The cast needs the factory to return a GenericPopupInfo; any other packet type
				// in this slot throws InvalidCastException.
				popups[i] = (GenericPopupInfo) pf.CreatePacket(buffer, null);
				buffer.position(pos + packetLength);
			}
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteShort(buffer, popups.Length);
			for(int i = 0; i < popups.Length; i++) {
				protocol.WriteShort(buffer, 0);
				popups[i].SetPacketId(pf.GetPacketId(popups[i]));
				popups[i].WritePacketBody(protocol, buffer, pf);
			}
		}
	}
}
