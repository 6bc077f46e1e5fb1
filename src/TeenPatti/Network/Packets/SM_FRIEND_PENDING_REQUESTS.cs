/*
 * Carries the pending friend requests as a short count followed by one length-framed FriendData
 * record each, built through the packet factory.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;




namespace TeenPatti.Network.Packets{
public class SM_FRIEND_PENDING_REQUESTS: BranoVex.Network.Packets.Packet
{
	public FriendData[] pendingRequests;
	
	public SM_FRIEND_PENDING_REQUESTS()
	{		
	}
	
    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		// A count of zero yields an empty array rather than null.
		pendingRequests =  new FriendData[buffer.getShort()];
		for(int i=0; i<pendingRequests.Length; i++)
		{
			// Jumping to start plus length after each factory read puts the buffer on the next
			// record's length.
			int packetLength = protocol.ReadShort(buffer);
			int pos = buffer.Position;
			pendingRequests[i] = (FriendData)pf.CreatePacket(buffer, null);
			buffer.position(pos + packetLength);
		}
	}

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		protocol.WriteShort(buffer, pendingRequests.Length);
		for(int i=0; i<pendingRequests.Length; i++)
		{
			// Each request gets a zero length slot, its factory id and its body. A null entry
			// throws.
			protocol.WriteShort(buffer, 0);
			pendingRequests[i].SetPacketId(pf.GetPacketId(pendingRequests[i]));
			pendingRequests[i].WritePacketBody(protocol, buffer, pf);
		}
	}
}

}
