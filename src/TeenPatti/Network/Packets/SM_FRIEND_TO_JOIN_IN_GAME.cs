/*
 * Carries one long player id as its whole body, read and written with a single protocol call each.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class SM_FRIEND_TO_JOIN_IN_GAME : BranoVex.Network.Packets.Packet
{
	public long playerId;
	
	public SM_FRIEND_TO_JOIN_IN_GAME()
	{		
	}
	
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		playerId = protocol.ReadLong(buffer);
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
		protocol.WriteLong(buffer, playerId);
	}
}

}
