/*
 * Answer to a side-show request: the accepted bool is written ahead of the base gameId and read
 * back in that same order, so swapping the two calls on either side would misread both fields.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Game.Gamer;
using TeenPatti.Game.Model;

namespace TeenPatti.Network.Packets
{
	public class CM_SIDE_SHOW_RESPONSE : CM_TEENPATTI_GAME_BASE_PACKET
	{
		public bool accepted;

		public CM_SIDE_SHOW_RESPONSE()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.accepted = protocol.ReadBool(buffer);
			base.ReadPacketData(protocol, buffer, pf);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteBool(buffer, this.accepted);
			base.WritePacketData(protocol, buffer, pf);
		}
	}
}
