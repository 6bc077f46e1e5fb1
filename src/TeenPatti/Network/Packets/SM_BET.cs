/*
 * Server bet notice for a seat, carrying the resulting pot actions. Fields go in the order gameId,
 * seatId, removed_bet, bet, allIn, then a short count of PotAction entries, each framed by a short
 * length slot.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_BET : Packet
	{
		public long gameId;

		public byte seatId;

		public int removed_bet;

		public long bet;

		public bool allIn;

		public PotAction[] potActions;

		public SM_BET()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.gameId = protocol.ReadLong(buffer);
			this.seatId = protocol.ReadByte(buffer);
			this.removed_bet = protocol.ReadInt(buffer);
			this.bet = protocol.ReadLong(buffer);
			this.allIn = protocol.ReadBool(buffer);
			this.potActions = new PotAction[(int)buffer.getShort()];
			for (int i = 0; i < (int)this.potActions.Length; i++)
			{
				// After the factory builds the action, the position is set to start plus this
				// length, so bytes the nested reader leaves unconsumed are skipped.
				int packetLength = protocol.ReadShort(buffer);
				int packetDataStart = buffer.Position;
				this.potActions[i] = (PotAction)pf.CreatePacket(buffer, null);
				buffer.position(packetDataStart + packetLength);
			}
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, this.gameId);
			protocol.WriteByte(buffer, this.seatId);
			protocol.WriteInt(buffer, this.removed_bet);
			protocol.WriteLong(buffer, this.bet);
			protocol.WriteBool(buffer, this.allIn);
			protocol.WriteShort(buffer, (int)this.potActions.Length);
			for (int i = 0; i < (int)this.potActions.Length; i++)
			{
				// The length slot is written as 0, then the action's packet id comes from the
				// factory before its body is written.
				protocol.WriteShort(buffer, 0);
				this.potActions[i].SetPacketId(pf.GetPacketId(this.potActions[i]));
				this.potActions[i].WritePacketBody(protocol, buffer, pf);
			}
		}
	}
}
