/*
 * Carries no payload. ReadPacketData and WritePacketData are both empty, so the body consumes and
 * produces zero bytes and only the packet's type reaches the receiver.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class PING : BranoVex.Network.Packets.Packet {
		public PING()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
		}
	}
}
