/*
 * Holds one dealer template record (id, name, cost, cost type, display order and version) and
 * serializes it in that order. SM_DEALER_TEMPLATES reads each of these records through the packet
 * factory behind a short length.
 */
using System;



using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



using TeenPatti.Store;

using BranoVex.Interface.PopupPayment;



namespace TeenPatti.Network.Packets{
public class DealerTemplatePacketData: BranoVex.Network.Packets.Packet
{
	public int Id;
	public string Name;
	public int Cost;
	
	public TeenPatti.Store.CostType CostType;
	
	public short DisplayOrder;
	public byte Version;

public  DealerTemplatePacketData (){}

    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        this.Id = protocol.ReadInt(buffer);
        this.Name = protocol.ReadString(buffer);
        this.Cost = protocol.ReadInt(buffer);
        // CostType comes back through ReadEnum, and WritePacketData sends it as one byte.
        this.CostType = (TeenPatti.Store.CostType) protocol.ReadEnum(buffer, typeof(TeenPatti.Store.CostType));
        this.DisplayOrder = protocol.ReadShort(buffer);
        // Version is an unsigned byte, so it ranges from 0 to 255.
        this.Version = protocol.ReadByte(buffer);
    }

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        protocol.WriteInt(buffer, this.Id);
        protocol.WriteString(buffer, this.Name);
        protocol.WriteInt(buffer, this.Cost);
        protocol.WriteByte(buffer, (byte) this.CostType);
        protocol.WriteShort(buffer, this.DisplayOrder);
        protocol.WriteByte(buffer, this.Version);
    }
}

}
