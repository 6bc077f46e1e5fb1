/*
 * Sends the gold amount as a single int, the body's only field, written with WriteInt and read
 * with ReadInt.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_GOLD_UPDATED : Packet
	{
		public int gold;

		public SM_GOLD_UPDATED()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			gold = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, gold);
		}
	}
}
