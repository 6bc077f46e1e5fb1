/*
 * Describes one friend entry: ids, user name, online flag, a nested FriendDataStats record, level
 * and a string Facebook id. The nested stats sit between the online flag and the level behind a
 * short length, so both methods must keep that position. SM_FRIEND_INFO, SM_FRIEND_INVITATION and
 * the other friend packets nest this record the same way.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



using TeenPatti.Store;

using BranoVex.Interface.PopupPayment;



namespace TeenPatti.Network.Packets{
public class FriendData: BranoVex.Network.Packets.Packet
{
	public long friendId;
	public long removed_friendFacebookId;
	public string friendUserName;
	
	public bool online;
	
	public FriendDataStats friendDataStats;
	public int friendLevel;
	
	public string friendFacebookId;
	
	public  FriendData (){}
	
    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		friendId = protocol.ReadLong(buffer);
		// This long is still on the wire between friendId and the name. Skipping it would misalign
		// every later field.
		removed_friendFacebookId = protocol.ReadLong(buffer);
		friendUserName = protocol.ReadString(buffer);
		
		online = protocol.ReadBool(buffer);
		
		// Reads the nested record's length and lets the factory build the stats from the bytes
		// that follow. It then jumps to start plus length, so the level is read from the right
		// spot whatever the nested read consumed.
		int packetLength = protocol.ReadShort(buffer);
		int pos = buffer.Position;
		// The cast throws if the factory builds a different packet type.
		friendDataStats = (FriendDataStats)pf.CreatePacket(buffer,null);
		buffer.position(pos + packetLength);
		
		friendLevel = protocol.ReadInt(buffer);
		
		friendFacebookId = protocol.ReadString(buffer);
	}

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		protocol.WriteLong(buffer, friendId);
		protocol.WriteLong(buffer, removed_friendFacebookId);
		protocol.WriteString(buffer, friendUserName);
		
		protocol.WriteBool(buffer, online);
		
		// Writes zero in the length slot, stamps friendDataStats with its factory id and writes
		// its body. friendDataStats must not be null.
		protocol.WriteShort(buffer, 0);
		friendDataStats.SetPacketId(pf.GetPacketId(friendDataStats));
		friendDataStats.WritePacketBody(protocol, buffer, pf);
		
		protocol.WriteInt(buffer, friendLevel);
		
		protocol.WriteString(buffer, friendFacebookId);
	}
}

}
