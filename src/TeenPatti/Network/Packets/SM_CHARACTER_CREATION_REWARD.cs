/*
 * Carries a single int reward amount. The read and write methods handle only that field, so the
 * body is exactly one int.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_CHARACTER_CREATION_REWARD : Packet
	{
		public int reward;

		public SM_CHARACTER_CREATION_REWARD()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			reward = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, reward);
		}
	}
}
