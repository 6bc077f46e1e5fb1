/*
 * Has no fields, and its body methods read and write nothing. On the wire it is told apart from
 * other packets only by its packet id.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class CM_REQUEST_FRIEND_TO_PLAY_WITH_INFO : BranoVex.Network.Packets.Packet
{

	
	public CM_REQUEST_FRIEND_TO_PLAY_WITH_INFO()
	{		
	}
	
	/// <summary>
	/// Leaves the buffer position unchanged.
	/// </summary>
	protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
	}

	protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
	{
	}
}

}
