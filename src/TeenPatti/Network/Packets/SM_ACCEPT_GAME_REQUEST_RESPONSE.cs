/*
 * Reports the outcome of accepting a game request as one GameRequestResponseType value.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti;

namespace TeenPatti.Network.Packets
{
	public class SM_ACCEPT_GAME_REQUEST_RESPONSE : Packet
	{
		public TeenPatti.GameRequest.GameRequestResponseType response;

		public SM_ACCEPT_GAME_REQUEST_RESPONSE()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			response = (TeenPatti.GameRequest.GameRequestResponseType)protocol.ReadEnum(buffer, typeof(TeenPatti.GameRequest.GameRequestResponseType));
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			// The value is written as a single byte and parsed back by ReadEnum, so the enum's
			// values must fit in a byte.
			protocol.WriteByte(buffer, (byte)response);
		}
	}
}
