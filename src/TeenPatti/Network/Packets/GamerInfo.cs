/*
 * Per-seat gamer snapshot exposed read-only through IGamerInfo, whose getters simply return the
 * public fields that ReadPacketData fills. The wire order is seatId, maxBet, folded, seen, status,
 * and WritePacketData must keep that exact order.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Game.Gamer;
using TeenPatti.Game.Model;
using GamerStatus = TeenPatti.Game.Gamer.GamerStatus;

namespace TeenPatti.Network.Packets
{
	public class GamerInfo : Packet, IGamerInfo
	{
		public byte seatId;

		public long maxBet;

		public bool folded;

		public bool seen;

		public GamerStatus status;

		public byte SeatId
		{
			get
			{
				return this.seatId;
			}
		}

		public long MaxBet
		{
			get
			{
				return this.maxBet;
			}
		}

		public bool Folded
		{
			get
			{
				return this.folded;
			}
		}

		public bool Seen
		{
			get
			{
				return this.seen;
			}
		}

		public GamerStatus Status
		{
			get
			{
				return this.status;
			}
		}

		public GamerInfo()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.seatId = protocol.ReadByte(buffer);
			this.maxBet = protocol.ReadLong(buffer);
			this.folded = protocol.ReadBool(buffer);
			this.seen = protocol.ReadBool(buffer);
			// Status is read through ReadEnum but written as a single byte cast, so every
			// GamerStatus value must fit in a byte for the round trip to hold.
			this.status = (GamerStatus)protocol.ReadEnum(buffer, typeof(GamerStatus));
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, this.seatId);
			protocol.WriteLong(buffer, this.maxBet);
			protocol.WriteBool(buffer, this.folded);
			protocol.WriteBool(buffer, this.seen);
			protocol.WriteByte(buffer, (byte)this.status);
		}
	}
}
