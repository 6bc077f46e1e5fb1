/*
 * Sends the current GameState as one enum byte. WritePacketData casts it to a byte, and
 * ReadPacketData turns that byte back into a GameState through ReadEnum.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using BranoVex.State;

namespace TeenPatti.Network.Packets
{
	public class SM_GAME_STATE_UPDATE : Packet
	{
		public GameState gameState;

		public SM_GAME_STATE_UPDATE()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			gameState = (GameState)protocol.ReadEnum(buffer, typeof(GameState));
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, (byte)gameState);
		}
	}
}
