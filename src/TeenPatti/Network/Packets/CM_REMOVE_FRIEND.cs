/*
 * Carries one long friend id as its whole body, read and written with a single protocol call each.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class CM_REMOVE_FRIEND : BranoVex.Network.Packets.Packet
{
	public long friendId;
	
	
	
	public CM_REMOVE_FRIEND()
	{		
	}

	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
        this.friendId = protocol.ReadLong(buffer);
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		protocol.WriteLong(buffer, friendId);
	}
}

}
