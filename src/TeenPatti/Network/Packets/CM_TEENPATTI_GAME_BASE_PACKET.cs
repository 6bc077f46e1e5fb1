/*
 * Shared base for client game actions that serializes only gameId; CM_BET, CM_SIDE_SHOW_RESPONSE
 * and OLD_CM_BET_1300 write their own fields first and call this last, so gameId ends their
 * bodies.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_TEENPATTI_GAME_BASE_PACKET : Packet
	{
		public long gameId;

		public CM_TEENPATTI_GAME_BASE_PACKET()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.gameId = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, this.gameId);
		}
	}
}
