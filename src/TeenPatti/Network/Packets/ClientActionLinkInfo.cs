/*
 * Describes a client action link as a type plus a list of string parameters. Both are exposed
 * through the read-only properties of IClientActionLinkInfo. The body is the type as one byte, a
 * short count, then each parameter as a string.
 */
using System;



using BranoVex.Network.Packets;




using BranoVex.Network;

using BranoVex.Network.Buffer;

using BranoVex.Interface.Common.PopupGeneric;
using BranoVex.ClientActions;



namespace TeenPatti.Network.Packets{
public class ClientActionLinkInfo : BranoVex.Network.Packets.Packet, BranoVex.Interface.Common.PopupGeneric.IClientActionLinkInfo
{
	public ClientActionLinkType type;
	public string[] parameters;
	
	
	public ClientActionLinkInfo()
	{}

    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        this.type = (ClientActionLinkType)protocol.ReadEnum(buffer, typeof(ClientActionLinkType));
        // The count is read directly from the buffer, while the writer uses protocol.WriteShort.
        // For example, count 2 is followed by two strings. A count of zero gives an empty array,
        // not null.
        this.parameters = new string[buffer.getShort()];
        for (int i = 0; i < this.parameters.Length; i++)
        {
            this.parameters[i] = protocol.ReadString(buffer);
        }
    }

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        protocol.WriteByte(buffer, (byte)this.type);
        // A null parameters array throws here when Length is read.
        protocol.WriteShort(buffer, this.parameters.Length);
        for (int i = 0; i < this.parameters.Length; i++)
        {
            protocol.WriteString(buffer, this.parameters[i]);
        }
    }

    public ClientActionLinkType Type
    {
        get
        {
            return this.type;
        }
    }

    /// <summary>
    /// Returns the array itself, not a copy, so callers can change this packet's parameters through
    /// it.
    /// </summary>
    public string[] Parameters
    {
        get
        {
            return this.parameters;
        }
    }
}
}
