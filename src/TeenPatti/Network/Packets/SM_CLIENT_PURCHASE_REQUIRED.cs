/*
 * Packet with one bool, requireGamePurchase, as its whole body. Reading and writing both use the
 * protocol's bool methods, so both sides agree on its encoding.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_CLIENT_PURCHASE_REQUIRED : Packet
	{
		public bool requireGamePurchase;

		public SM_CLIENT_PURCHASE_REQUIRED()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			requireGamePurchase = protocol.ReadBool(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteBool(buffer, requireGamePurchase);
		}
	}
}
