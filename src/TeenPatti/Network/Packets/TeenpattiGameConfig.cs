/*
 * Table game settings exposed read-only through ITeenPattiGameConfig, the getters returning fields
 * filled by ReadPacketData. The wire holds four ints (boot, minBet, removed_maxBet,
 * removed_potLimit), three timing longs, the isLimited flag, the blindRounds int, the long maxBet
 * and potLimit, and the allInEnabled flag, in that order on both read and write.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.GameTable;

namespace TeenPatti.Network.Packets
{
	public class TeenpattiGameConfig : Packet, ITeenPattiGameConfig
	{
		public int boot;

		public int minBet;

		/// <summary>
		/// removed_maxBet and removed_potLimit are int slots still kept in the wire order and
		/// exposed by getters; the MaxBet and PotLimit getters return the long fields further down.
		/// </summary>
		public int removed_maxBet;

		public int removed_potLimit;

		public long actionTime;

		public long firstTurnDelay;

		public long sideShowTime;

		public bool isLimited;

		public int blindRounds;

		public long maxBet;

		public long potLimit;

		public bool allInEnabled;

		public int Boot
		{
			get
			{
				return this.boot;
			}
		}

		public long MaxBet
		{
			get
			{
				return this.maxBet;
			}
		}

		public long PotLimit
		{
			get
			{
				return this.potLimit;
			}
		}

		public bool AllInEnabled
		{
			get
			{
				return this.allInEnabled;
			}
		}

		public bool IsLimited
		{
			get
			{
				return this.isLimited;
			}
		}

		public int BlindRounds
		{
			get
			{
				return this.blindRounds;
			}
		}

		public int MinBet
		{
			get
			{
				return this.minBet;
			}
		}

		public int Removed_maxBet
		{
			get
			{
				return this.removed_maxBet;
			}
		}

		public int Removed_potLimit
		{
			get
			{
				return this.removed_potLimit;
			}
		}

		public long ActionTime
		{
			get
			{
				return this.actionTime;
			}
		}

		public long FirstTurnDelay
		{
			get
			{
				return this.firstTurnDelay;
			}
		}

		public long SideShowTime
		{
			get
			{
				return this.sideShowTime;
			}
		}

		public TeenpattiGameConfig()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.boot = protocol.ReadInt(buffer);
			this.minBet = protocol.ReadInt(buffer);
			// Both removed ints must still be read here, or every field after minBet would be
			// taken from the wrong bytes.
			this.removed_maxBet = protocol.ReadInt(buffer);
			this.removed_potLimit = protocol.ReadInt(buffer);
			this.actionTime = protocol.ReadLong(buffer);
			this.firstTurnDelay = protocol.ReadLong(buffer);
			this.sideShowTime = protocol.ReadLong(buffer);
			this.isLimited = protocol.ReadBool(buffer);
			this.blindRounds = protocol.ReadInt(buffer);
			// The long maxBet and potLimit come after blindRounds, not beside their int
			// predecessors.
			this.maxBet = protocol.ReadLong(buffer);
			this.potLimit = protocol.ReadLong(buffer);
			this.allInEnabled = protocol.ReadBool(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, this.boot);
			protocol.WriteInt(buffer, this.minBet);
			protocol.WriteInt(buffer, this.removed_maxBet);
			protocol.WriteInt(buffer, this.removed_potLimit);
			protocol.WriteLong(buffer, this.actionTime);
			protocol.WriteLong(buffer, this.firstTurnDelay);
			protocol.WriteLong(buffer, this.sideShowTime);
			protocol.WriteBool(buffer, this.isLimited);
			protocol.WriteInt(buffer, this.blindRounds);
			protocol.WriteLong(buffer, this.maxBet);
			protocol.WriteLong(buffer, this.potLimit);
			protocol.WriteBool(buffer, this.allInEnabled);
		}
	}
}
