/*
 * Carries a reply to a friend invitation: the inviter's id as a long, then a bool accept flag,
 * read and written in that order.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class CM_FRIEND_INVITATION_RESPONSE: Packet
{

	public long inviterId;
	public bool accept;
	
	public CM_FRIEND_INVITATION_RESPONSE()
	{		
	}
	
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		inviterId = protocol.ReadLong(buffer);
		accept = protocol.ReadBool(buffer);
	}

	
	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		protocol.WriteLong(buffer, inviterId);
		protocol.WriteBool(buffer, accept);
	}
}

}
