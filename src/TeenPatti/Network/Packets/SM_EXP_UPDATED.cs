/*
 * Sends experience as a long followed by the level as an int. The reader must take the long first,
 * matching WritePacketData.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_EXP_UPDATED : Packet
	{
		public long exp;
		public int lvl;

		public SM_EXP_UPDATED()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			exp = protocol.ReadLong(buffer);
			lvl = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, exp);
			protocol.WriteInt(buffer, lvl);
		}
	}
}
