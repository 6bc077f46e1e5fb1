/*
 * Has the same single-long body as SM_CHIPS_UPDATED. The two classes serialize identically and
 * differ only as separate packet types.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_CHIPS_UPDATED_OLD : Packet
	{
		public long chips;

		public SM_CHIPS_UPDATED_OLD()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			chips = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, chips);
		}
	}
}
