/*
 * Packet holding one string code; the body is just that string, the same shape as
 * BonusCodeUseRequest but a separate packet type.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_USE_CHIPS_BONUS_CODE : Packet
	{
		public string code;

		public CM_USE_CHIPS_BONUS_CODE()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			code = protocol.ReadString(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteString(buffer, code);
		}
	}
}
