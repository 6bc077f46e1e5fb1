/*
 * Describes one private table setup with six numeric fields. It is read and written as a flat
 * record and is nested inside the private-table template list, where it is built through the
 * packet factory.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class PrivateTablePacketData : Packet
	{
		public int Id;
		public int Boot;
		public int MinBet;
		public long MaxBet;
		public long PotLimit;
		public int BlindRounds;

		public PrivateTablePacketData ()
		{
		}

		/// <summary>
		/// Reads in the order int, int, int, long, long, int. WritePacketData uses that same order,
		/// and reordering either method alone would shift every later field.
		/// </summary>
		protected override void ReadPacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.Id = protocol.ReadInt (buffer);
			this.Boot = protocol.ReadInt (buffer);
			this.MinBet = protocol.ReadInt (buffer);
			this.MaxBet = (long)protocol.ReadLong (buffer);
			this.PotLimit = (long)protocol.ReadLong (buffer);
			this.BlindRounds = protocol.ReadInt (buffer);
		}

		/// <summary>
		/// MaxBet and PotLimit are longs while Boot and MinBet are ints, so the slot widths differ
		/// and each must stay in its place.
		/// </summary>
		protected override void WritePacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt (buffer, this.Id);
			protocol.WriteInt (buffer, this.Boot);
			protocol.WriteInt (buffer, this.MinBet);
			protocol.WriteLong (buffer, this.MaxBet);
			protocol.WriteLong (buffer, this.PotLimit);
			protocol.WriteInt (buffer, this.BlindRounds);
		}
	}
}
