/*
 * Carries no payload. Both body methods are empty, so reading and writing touch zero bytes and the
 * packet's type is all it conveys.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class PONG : BranoVex.Network.Packets.Packet {
		public PONG()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
		}
	}
}
