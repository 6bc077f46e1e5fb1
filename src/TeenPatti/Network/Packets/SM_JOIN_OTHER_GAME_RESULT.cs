/*
 * Returns the outcome of joining another game as one JoinOtherGameResult value. It is written as a
 * byte and rebuilt by ReadEnum, so its values must fit in a byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti;

namespace TeenPatti.Network.Packets
{
	public class SM_JOIN_OTHER_GAME_RESULT : Packet
	{
		public TeenPatti.Game.JoinOtherGameResult result;

		public SM_JOIN_OTHER_GAME_RESULT()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			result = (TeenPatti.Game.JoinOtherGameResult)protocol.ReadEnum(buffer, typeof(TeenPatti.Game.JoinOtherGameResult));
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, (byte)result);
		}
	}
}
