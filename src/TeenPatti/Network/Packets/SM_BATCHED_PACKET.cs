/*
 * Bundles packets of any type into one. The layout is a short count, then each packet framed by a
 * short length and built by the factory, so one read yields an ordered array of separate packets.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_BATCHED_PACKET : BranoVex.Network.Packets.Packet {
		public BranoVex.Network.Packets.Packet[] packets;
		
		public SM_BATCHED_PACKET() {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			// Elements stay typed as the base Packet because the factory may return any packet
			// type here.
			this.packets = new BranoVex.Network.Packets.Packet[(int)buffer.getShort()];
			for(int i = 0; i < packets.Length; i++) {
				int packetLength = protocol.ReadShort(buffer);
				int pos = buffer.Position;
				this.packets[i] = pf.CreatePacket(buffer, null);
				// Repositioning to pos + packetLength keeps the next frame aligned even if a
				// packet's reader consumed fewer or more bytes than its frame.
				buffer.position(pos + packetLength);
			}
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteShort (buffer, this.packets.Length);
			for(int i = 0; i < this.packets.Length; i++) {
				protocol.WriteShort(buffer, 0);
				packets[i].SetPacketId(pf.GetPacketId(packets[i]));
				packets[i].WritePacketBody(protocol, buffer, pf);
			}
		}
	}
}
