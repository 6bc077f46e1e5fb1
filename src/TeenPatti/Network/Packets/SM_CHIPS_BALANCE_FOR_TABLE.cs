/*
 * Sends a chips balance as one long. Values beyond the int range are carried intact, unlike the
 * int gold field of SM_GOLD_UPDATED.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_CHIPS_BALANCE_FOR_TABLE : Packet
	{
		public long chipsBalance;

		public SM_CHIPS_BALANCE_FOR_TABLE()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			chipsBalance = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, chipsBalance);
		}
	}
}
