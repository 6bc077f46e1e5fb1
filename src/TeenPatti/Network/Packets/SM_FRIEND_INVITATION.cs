/*
 * Carries the inviting player's data as one FriendData record behind a short length prefix, built
 * through the packet factory when read.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class SM_FRIEND_INVITATION: BranoVex.Network.Packets.Packet
{
	public FriendData inviterData;
	
	
	public SM_FRIEND_INVITATION()
	{		
	}
	
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{	
		// After the nested read, the position is set to start plus length, leaving the buffer just
		// past the record.
		int packetLength = protocol.ReadShort(buffer);
		int pos = buffer.Position;
		inviterData = (FriendData)pf.CreatePacket(buffer, null);
		buffer.position(pos + packetLength);
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		// Writes zero in the length slot, then the id-stamped body. inviterData must not be null.
		protocol.WriteShort(buffer, 0);
		inviterData.SetPacketId(pf.GetPacketId(inviterData));
		inviterData.WritePacketBody(protocol, buffer, pf);
	}

}

}
