/*
 * Reports a denied friend invitation with the player's long id, a second long, a display name and
 * a string Facebook id, read and written in that order.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class SM_FRIEND_INVITATION_DENIED: BranoVex.Network.Packets.Packet
{
	public long playerId;
	public long removed_fbId;
	public string displayName;
	public string fbId;
	
	public SM_FRIEND_INVITATION_DENIED()
	{		
	}
	
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		playerId = protocol.ReadLong(buffer);
		// removed_fbId is still read here, so the two strings after it stay aligned. Dropping it
		// from one side only would misread displayName and fbId.
		removed_fbId = protocol.ReadLong(buffer);
		displayName = protocol.ReadString(buffer);
		fbId = protocol.ReadString(buffer);
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		protocol.WriteLong(buffer, playerId);
		protocol.WriteLong(buffer, removed_fbId);
		protocol.WriteString(buffer, displayName);
		protocol.WriteString(buffer, fbId);
	}
}

}
