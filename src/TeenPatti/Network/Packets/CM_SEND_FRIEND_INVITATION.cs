/*
 * Carries one long, the id of the player being invited, as its entire body, read and written in a
 * single call.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class CM_SEND_FRIEND_INVITATION: Packet
{
	public long invitedId;

	public CM_SEND_FRIEND_INVITATION()
	{		
	}
	
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		invitedId = protocol.ReadLong(buffer);
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		protocol.WriteLong(buffer, invitedId);
	}
}

}
