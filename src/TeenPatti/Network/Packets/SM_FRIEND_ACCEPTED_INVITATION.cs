/*
 * Carries the data of a friend who accepted an invitation as one FriendData record. The body is a
 * short length followed by that record, built through the packet factory.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class SM_FRIEND_ACCEPTED_INVITATION: BranoVex.Network.Packets.Packet
{
	public FriendData friendData;

	
	public SM_FRIEND_ACCEPTED_INVITATION()
	{		
	}
	
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{	
		// After the factory read, the position is set to start plus length, leaving the buffer
		// just past the record.
		int packetLength = protocol.ReadShort(buffer);
		int pos = buffer.Position;
		friendData = (FriendData)pf.CreatePacket(buffer, null);
		buffer.position(pos + packetLength);
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		// Writes zero in the length slot, then the id-stamped FriendData body. friendData must not
		// be null.
		protocol.WriteShort(buffer, 0);
		friendData.SetPacketId(pf.GetPacketId(friendData));
		friendData.WritePacketBody(protocol, buffer, pf);
	}
}

}
