/*
 * Defines a server packet with no body; nothing is read or written, so receiving its type is the
 * whole failure signal.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_TREASURE_CHEST_COLLECTION_FAILED : Packet
	{
		protected override void ReadPacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			
		}

		protected override void WritePacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			
		}
	}
}
