/*
 * Result of one pot: its id, the seats involved, the winning seats and the chips in it. Each seat
 * array is sent as a short count followed by one byte per seat, so involved {1, 4} with winners
 * {4} go out as 2, 1, 4, then 1, 4.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Game.Model;

namespace TeenPatti.Network.Packets
{
	public class PotResultPacketData : Packet
	{
		public byte potId;

		public byte[] involvedSeats;

		public byte[] winnerSeats;

		public long chipsInThisPot;

		public PotResultPacketData()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.potId = protocol.ReadByte(buffer);
			this.involvedSeats = new byte[(int)buffer.getShort()];
			for (int i = 0; i < (int)this.involvedSeats.Length; i++)
			{
				this.involvedSeats[i] = protocol.ReadByte(buffer);
			}
			this.winnerSeats = new byte[(int)buffer.getShort()];
			for (int j = 0; j < (int)this.winnerSeats.Length; j++)
			{
				this.winnerSeats[j] = protocol.ReadByte(buffer);
			}
			this.chipsInThisPot = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, this.potId);
			// A null involvedSeats or winnerSeats throws on this Length access, so both arrays
			// must be set, even if empty, before writing.
			protocol.WriteShort(buffer, (int)this.involvedSeats.Length);
			for (int i = 0; i < (int)this.involvedSeats.Length; i++)
			{
				protocol.WriteByte(buffer, this.involvedSeats[i]);
			}
			protocol.WriteShort(buffer, (int)this.winnerSeats.Length);
			for (int j = 0; j < (int)this.winnerSeats.Length; j++)
			{
				protocol.WriteByte(buffer, this.winnerSeats[j]);
			}
			protocol.WriteLong(buffer, this.chipsInThisPot);
		}
	}
}
