/*
 * Bet variant whose amount is an int rather than CM_BET's long; it is written before the base
 * gameId and read back in that order, so the two bet classes are not interchangeable.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class OLD_CM_BET_1300 : CM_TEENPATTI_GAME_BASE_PACKET
	{
		public int amount;

		public OLD_CM_BET_1300()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.amount = protocol.ReadInt(buffer);
			base.ReadPacketData(protocol, buffer, pf);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, this.amount);
			base.WritePacketData(protocol, buffer, pf);
		}
	}
}
