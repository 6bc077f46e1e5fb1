/*
 * Reports a seat that ran out of time: a long game id and the seat as one byte, so seat ids span 0
 * to 255 on the wire.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_TIMED_OUT : BranoVex.Network.Packets.Packet {
		public long gameId;
		public byte seatId;
		
		public SM_TIMED_OUT()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			gameId = protocol.ReadLong(buffer);
			seatId = protocol.ReadByte(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteLong(buffer, gameId);
			protocol.WriteByte(buffer, seatId);
		}
	}
}
