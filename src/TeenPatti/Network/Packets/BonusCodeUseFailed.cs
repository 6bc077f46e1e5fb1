/*
 * Empty packet: reading and writing touch no bytes, so only its packet type carries meaning.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class BonusCodeUseFailed : Packet
	{
		public BonusCodeUseFailed ()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
		}
	}
}
