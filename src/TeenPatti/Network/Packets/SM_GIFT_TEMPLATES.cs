/*
 * Carries the gift templates as a short count followed by one length-framed GiftTemplatePacketData
 * each, built through the packet factory. IsLocked is not in these records, so it starts false on
 * each decoded gift.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;




namespace TeenPatti.Network.Packets{
public class SM_GIFT_TEMPLATES: BranoVex.Network.Packets.Packet
{
	public GiftTemplatePacketData[] gifts;
	
	public SM_GIFT_TEMPLATES()
	{		
	}
	
    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		gifts = new GiftTemplatePacketData[buffer.getShort()];
		for(int i=0; i<gifts.Length; i++)
		{
			// After the factory read, the position is set to start plus length, so the next
			// record's length is read from the right place.
			int packetLength = protocol.ReadShort(buffer);
			int pos = buffer.Position;
			gifts[i] = (GiftTemplatePacketData)pf.CreatePacket(buffer, null);
			buffer.position(pos + packetLength);
		}
	}

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		protocol.WriteShort(buffer, gifts.Length);
		for(int i=0; i<gifts.Length; i++)
		{
			// Each gift gets a zero length slot, its factory id and its body. A null entry throws.
			protocol.WriteShort(buffer, 0);
			gifts[i].SetPacketId(pf.GetPacketId(gifts[i]));
			gifts[i].WritePacketBody(protocol, buffer, pf);
		}
	}
}

}
