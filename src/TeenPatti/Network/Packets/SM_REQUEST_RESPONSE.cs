/*
 * Reports whether a request succeeded as one bool, which is the whole body. Nothing in it names
 * the request it answers, so the sending and handling code must pair them.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_REQUEST_RESPONSE : BranoVex.Network.Packets.Packet {
		public bool success;
		
		public SM_REQUEST_RESPONSE()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			success = protocol.ReadBool(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteBool(buffer, success);
		}
	}
}
