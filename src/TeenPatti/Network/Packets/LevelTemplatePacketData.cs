/*
 * Holds one level entry: level number, experience as a long, name and chips bonus, read and
 * written in that order. SM_LEVEL_TEMPLATES carries an array of these, each framed by a short
 * length.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;




namespace TeenPatti.Network.Packets{
public class LevelTemplatePacketData: BranoVex.Network.Packets.Packet
{
    public int Level;
    public long Exp;
    public string Name;
    public int ChipsBonus;

public  LevelTemplatePacketData (){}

    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        this.Level = protocol.ReadInt(buffer);
        this.Exp = protocol.ReadLong(buffer);
        this.Name = protocol.ReadString(buffer);
        this.ChipsBonus = protocol.ReadInt(buffer);
    }

    /// <summary>
    /// The write order must match ReadPacketData, or the long Exp would be read from the wrong
    /// bytes.
    /// </summary>
    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        protocol.WriteInt(buffer, this.Level);
        protocol.WriteLong(buffer, this.Exp);
        protocol.WriteString(buffer, this.Name);
        protocol.WriteInt(buffer, this.ChipsBonus);
    }
}

}
