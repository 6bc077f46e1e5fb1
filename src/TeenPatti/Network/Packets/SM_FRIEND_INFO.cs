/*
 * Carries a batch of friend entries and a flag after them. The body is a short count, one
 * length-framed FriendData per friend built through the factory, then the bool firstPacket.
 * Jumping to start plus length after each record keeps the final bool aligned.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;




namespace TeenPatti.Network.Packets{
public class SM_FRIEND_INFO: BranoVex.Network.Packets.Packet
{
	public FriendData[] friendsList;
	
	public bool firstPacket;
	
	public SM_FRIEND_INFO()
	{		
	}
	
    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		// With a count of zero the loop is skipped and the next byte is read as firstPacket.
		friendsList = new FriendData[buffer.getShort()];
		for(int i=0; i<friendsList.Length; i++)
		{
			int packetLength = protocol.ReadShort(buffer);
			int pos = buffer.Position;
			friendsList[i] = (FriendData)pf.CreatePacket(buffer, null);
			buffer.position(pos + packetLength);
		}
		
		firstPacket = protocol.ReadBool(buffer);
	}

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		protocol.WriteShort(buffer, friendsList.Length);
		for(int i=0; i<friendsList.Length; i++)
		{
			// Each entry gets a zero length slot, its factory id and its body. firstPacket is
			// written after all entries, matching the read order.
			protocol.WriteShort(buffer, 0);
			friendsList[i].SetPacketId(pf.GetPacketId(friendsList[i]));
			friendsList[i].WritePacketBody(protocol, buffer, pf);
		}
		
		protocol.WriteBool(buffer, firstPacket);
	}
}

}
