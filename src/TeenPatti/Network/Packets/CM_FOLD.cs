/*
 * Fold message with no fields of its own; both directions delegate to
 * CM_TEENPATTI_GAME_BASE_PACKET, so its whole body is the gameId long.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_FOLD : CM_TEENPATTI_GAME_BASE_PACKET
	{
		public CM_FOLD()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			base.ReadPacketData(protocol, buffer, pf);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			base.WritePacketData(protocol, buffer, pf);
		}
	}
}
