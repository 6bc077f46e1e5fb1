/*
 * Carries a single int giving the seconds until the next collection, read and written as the
 * packet's only field.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_TREASURE_CHEST_TIME : Packet
	{
		public int nextCollectionInSeconds;
		
		protected override void ReadPacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			// The field is a signed int, so a negative value passes through unchanged.
			nextCollectionInSeconds = protocol.ReadInt (buffer);
		}
		
		protected override void WritePacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt (buffer, nextCollectionInSeconds);
		}
	}
}
