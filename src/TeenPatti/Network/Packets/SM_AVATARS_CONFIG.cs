/*
 * Carries a list of AvatarPacketData records built through the packet factory. The body is a short
 * count, then for each avatar a short length and its body. After each record, reading jumps to
 * start plus length, so the size of one record cannot shift the next.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;




namespace TeenPatti.Network.Packets{
public class SM_AVATARS_CONFIG: BranoVex.Network.Packets.Packet
{
	public AvatarPacketData[] avatars;
	
	public SM_AVATARS_CONFIG()
	{		
	}	
	
    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		// A count of zero gives an empty array and the loop reads nothing more.
		avatars = new AvatarPacketData[buffer.getShort()];
		for(int i=0; i<avatars.Length; i++)
		{
			int packetLength = protocol.ReadShort(buffer);
			int pos = buffer.Position;
			avatars[i] = (AvatarPacketData)pf.CreatePacket(buffer, null);
			buffer.position(pos + packetLength);
		}
	}

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		protocol.WriteShort(buffer, avatars.Length);
		for(int i=0; i<avatars.Length; i++)
		{
			// Writes zero in the length slot, then stamps the avatar with its factory id and
			// writes its body. A null entry throws.
			protocol.WriteShort(buffer, 0);
			avatars[i].SetPacketId(pf.GetPacketId(avatars[i]));
			avatars[i].WritePacketBody(protocol, buffer, pf);
		}
	}
}

}
