/*
 * Reports a friend's changed status as a long player id followed by two bools, online and
 * atTheTable. Both methods keep this order.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class SM_FRIEND_STATE_CHANGE : BranoVex.Network.Packets.Packet
{
	public long playerId;
	public bool online;
	public bool atTheTable;
	
	public SM_FRIEND_STATE_CHANGE()
	{		
	}
	
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		playerId = protocol.ReadLong(buffer);
		// The two bools must stay in this order. Swapping them on one side only would swap their
		// meaning.
		online = protocol.ReadBool(buffer);
		atTheTable = protocol.ReadBool(buffer);
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		protocol.WriteLong(buffer, playerId);
		protocol.WriteBool(buffer, online);
		protocol.WriteBool(buffer, atTheTable);
	}
	
}

}
