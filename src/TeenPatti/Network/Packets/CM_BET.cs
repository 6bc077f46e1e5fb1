/*
 * Client bet message: WritePacketData puts the long amount before the base class's gameId and
 * ReadPacketData reads them in the same order, so amount 500 with gameId 7 travels as 500, then 7.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_BET : CM_TEENPATTI_GAME_BASE_PACKET
	{
		public long amount;

		public CM_BET()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.amount = protocol.ReadLong(buffer);
			base.ReadPacketData(protocol, buffer, pf);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, this.amount);
			base.WritePacketData(protocol, buffer, pf);
		}
	}
}
