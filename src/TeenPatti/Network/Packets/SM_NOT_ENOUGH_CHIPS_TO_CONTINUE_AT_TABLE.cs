/*
 * Signal-only packet: both serialization methods are empty, so the message has no body and its
 * meaning comes from the packet type alone.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_NOT_ENOUGH_CHIPS_TO_CONTINUE_AT_TABLE : Packet
	{
		public SM_NOT_ENOUGH_CHIPS_TO_CONTINUE_AT_TABLE()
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
