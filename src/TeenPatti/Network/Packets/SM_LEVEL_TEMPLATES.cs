/*
 * Carries the level table. The body is an int MaxLevel, then a short count and one length-framed
 * LevelTemplatePacketData each, built through the packet factory. For example, MaxLevel 50 with
 * three entries gives the int 50, the short 3 and three framed records.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;




namespace TeenPatti.Network.Packets{
public class SM_LEVEL_TEMPLATES: BranoVex.Network.Packets.Packet
{
	public int MaxLevel;
	public LevelTemplatePacketData[] Levels;

public  SM_LEVEL_TEMPLATES (){}

    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        // MaxLevel comes before the count, so it must be read first.
        this.MaxLevel = protocol.ReadInt(buffer);
        this.Levels = new LevelTemplatePacketData[buffer.getShort()];
        for (int i = 0; i < this.Levels.Length; i++)
        {
            // After the factory read, the position jumps to start plus length, so one record
            // cannot shift the next.
            int packetLength = protocol.ReadShort(buffer);
            int packetDataStart = buffer.Position;
            this.Levels[i] = (LevelTemplatePacketData) pf.CreatePacket(buffer, null);
            buffer.position(packetDataStart + packetLength);
        }
    }

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        protocol.WriteInt(buffer, this.MaxLevel);
        protocol.WriteShort(buffer, this.Levels.Length);
        for (int i = 0; i < this.Levels.Length; i++)
        {
            // Each level gets a zero length slot, its factory id and its body. Neither the array
            // nor any entry may be null.
            protocol.WriteShort(buffer, 0);
            this.Levels[i].SetPacketId(pf.GetPacketId(this.Levels[i]));
            this.Levels[i].WritePacketBody(protocol, buffer, pf);
        }
    }
}

}
