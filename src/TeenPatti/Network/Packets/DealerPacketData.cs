/*
 * Holds a dealer id and a dealing duration in seconds, as two ints in that order.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class DealerPacketData : Packet
	{
		public int dealerId;
		public int dealingForSeconds;

		public DealerPacketData()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			dealerId = protocol.ReadInt(buffer);
			// This is read after dealerId. Both are ints, so a reordered read would not fail; it
			// would swap the values.
			dealingForSeconds = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, dealerId);
			protocol.WriteInt(buffer, dealingForSeconds);
		}
	}
}
