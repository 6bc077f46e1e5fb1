/*
 * Carries the list of dealer templates. The body is a short count, then for each dealer a short
 * length followed by a DealerTemplatePacketData body built through the packet factory. For
 * example, two dealers give a count of 2 and two framed records.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;




namespace TeenPatti.Network.Packets{
public class SM_DEALER_TEMPLATES: BranoVex.Network.Packets.Packet
{
	public DealerTemplatePacketData[] dealers;

public  SM_DEALER_TEMPLATES (){}

    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        this.dealers = new DealerTemplatePacketData[buffer.getShort()];
        for (int i = 0; i < this.dealers.Length; i++)
        {
            // The length and start position let the loop jump to the next record's length after
            // the factory reads, whatever the nested read consumed.
            int packetLength = protocol.ReadShort(buffer);
            int packetDataStart = buffer.Position;
            this.dealers[i] = (DealerTemplatePacketData) pf.CreatePacket(buffer, null);
            buffer.position(packetDataStart + packetLength);
        }
    }

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        protocol.WriteShort(buffer, this.dealers.Length);
        for (int i = 0; i < this.dealers.Length; i++)
        {
            // Writes zero in the length slot, stamps each dealer with its factory id and writes
            // its body. Neither the array nor any entry may be null.
            protocol.WriteShort(buffer, 0);
            this.dealers[i].SetPacketId(pf.GetPacketId(this.dealers[i]));
            this.dealers[i].WritePacketBody(protocol, buffer, pf);
        }
    }
}

}
