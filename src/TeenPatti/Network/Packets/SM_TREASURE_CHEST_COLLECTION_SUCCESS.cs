/*
 * Carries a single int, the chip count, which the read and the write each handle alone, so the two
 * stay symmetric.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_TREASURE_CHEST_COLLECTION_SUCCESS : Packet
	{
		public int chips;
		
		protected override void ReadPacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			chips = protocol.ReadInt(buffer);
		}
		
		protected override void WritePacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, chips);
		}
	}
}
