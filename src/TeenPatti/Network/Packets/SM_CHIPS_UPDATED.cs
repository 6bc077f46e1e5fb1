/*
 * Sends the chip count as one long, the body's only field, written with WriteLong and read back
 * with ReadLong.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_CHIPS_UPDATED : Packet
	{
		public long chips;

		public SM_CHIPS_UPDATED()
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
