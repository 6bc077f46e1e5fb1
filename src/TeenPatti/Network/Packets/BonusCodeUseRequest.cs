/*
 * Packet with a single string code, read and written as the only field, so both sides must treat
 * that string as the entire body.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class BonusCodeUseRequest : Packet
	{
		public string code;

		public BonusCodeUseRequest ()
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
