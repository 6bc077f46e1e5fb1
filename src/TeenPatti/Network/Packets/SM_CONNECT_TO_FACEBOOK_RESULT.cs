/*
 * Reports the result of connecting to Facebook as a bool success flag followed by an int reward,
 * read and written in that order.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class SM_CONNECT_TO_FACEBOOK_RESULT: BranoVex.Network.Packets.Packet
{
	public bool success;
	public int reward;
	
	public SM_CONNECT_TO_FACEBOOK_RESULT()
	{		
	}
	
    /// <summary>
    /// The bool must be read before the int, matching WritePacketData.
    /// </summary>
    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		success = protocol.ReadBool(buffer);
		reward = protocol.ReadInt(buffer);
	}

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		protocol.WriteBool(buffer, success);
		protocol.WriteInt(buffer, reward);
	}
}

}
