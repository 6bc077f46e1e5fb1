/*
 * Holds a friend's game totals: total points and biggest pot as longs, and pots won as an int. It
 * travels nested inside FriendData behind a short length prefix, and its two methods keep the same
 * field order.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class FriendDataStats: BranoVex.Network.Packets.Packet
{
	public long totalPoints;
	public long biggestPot;
	public int potsWon;
	
	
	public  FriendDataStats (){}
	
    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		totalPoints = protocol.ReadLong(buffer);
		biggestPot = protocol.ReadLong(buffer);
		potsWon = protocol.ReadInt(buffer);
	}

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		protocol.WriteLong(buffer, totalPoints);
		protocol.WriteLong(buffer, biggestPot);
		protocol.WriteInt(buffer, potsWon);
	}
}

}
