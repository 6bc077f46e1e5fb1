/*
 * Announces a side-show request in a game: the game id, the requesting and target seat bytes, a
 * cost, the related pot actions as framed nested packets, and a time value last.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_SIDE_SHOW_REQUESTED : BranoVex.Network.Packets.Packet {
		public long gameId;
		public byte fromSeatId;
		public byte toSeatId;
		public int removed_cost;
		public long cost;
		public PotAction[] potActions;
		
		public long sideShowTime;
		
		public SM_SIDE_SHOW_REQUESTED()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			gameId = protocol.ReadLong(buffer);
			fromSeatId = protocol.ReadByte(buffer);
			toSeatId = protocol.ReadByte(buffer);
			// removed_cost keeps its int slot between toSeatId and the long cost. Skipping it on
			// one side would misread cost and every later field.
			removed_cost = protocol.ReadInt(buffer);
			cost = protocol.ReadLong(buffer);
			// Pot actions use the same count-then-frames layout as the other lists here. With a
			// count of 0, the reader goes straight to sideShowTime.
			potActions = new PotAction[(int) buffer.getShort()];
			for(int i = 0; i < potActions.Length; i++) {
				int packetLength = protocol.ReadShort(buffer);
				int pos = buffer.Position;
				potActions[i] = (PotAction) pf.CreatePacket(buffer, null);
				buffer.position(pos + packetLength);
			}
			sideShowTime = protocol.ReadLong(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteLong(buffer, gameId);
			protocol.WriteByte(buffer, fromSeatId);
			protocol.WriteByte(buffer, toSeatId);
			protocol.WriteInt(buffer, removed_cost);
			protocol.WriteLong(buffer, cost);
			protocol.WriteShort(buffer, potActions.Length);
			for(int i = 0; i < potActions.Length; i++) {
				protocol.WriteShort(buffer, 0);
				potActions[i].SetPacketId(pf.GetPacketId(potActions[i]));
				potActions[i].WritePacketBody(protocol, buffer, pf);
			}
			// sideShowTime is written after the list, so its offset depends on the length of every
			// pot action frame.
			protocol.WriteLong(buffer, sideShowTime);
		}
	}
}
