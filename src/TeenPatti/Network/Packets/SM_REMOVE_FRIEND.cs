/*
 * Carries one long, the id of the removed friend, as its whole body, read and written with a
 * single protocol call each.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class SM_REMOVE_FRIEND : BranoVex.Network.Packets.Packet
{
	public long removedFriendId;
	
	public SM_REMOVE_FRIEND()
	{		
	}
	
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		removedFriendId = protocol.ReadLong(buffer);
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		protocol.WriteLong(buffer, removedFriendId);
	}
}

}
