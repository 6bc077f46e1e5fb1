/*
 * Carries the values a client sends when authenticating: device type and id, resume flag, ad key,
 * client versions, local clock, country code, push key and client source. ReadPacketData and
 * WritePacketData walk the same ten fields in the same order, and that order is the whole wire
 * layout. Any field added must go in the same place in both methods. Both enum fields are written
 * as one byte each.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



namespace TeenPatti.Network.Packets{
public class CM_AUTH_BASE: BranoVex.Network.Packets.Packet
{
	public DeviceType deviceType;
	public string deviceId;
	public bool resumingGame;
	public string adKey;
	public int clientVersion;
	public long localTime;
	public short countryCode;
	public string pushNotificationKey;
	public int clientCommonVersion;
	public BranoVex.Network.ClientSource source;
	
	public  CM_AUTH_BASE (){}

    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        // Enums are read through ReadEnum with their type, and the writer sends the same values as
        // a single byte cast.
        this.deviceType = (DeviceType) protocol.ReadEnum(buffer, typeof(DeviceType));
        this.deviceId = protocol.ReadString(buffer);
        this.resumingGame = protocol.ReadBool(buffer);
        this.adKey = protocol.ReadString(buffer);
        this.clientVersion = protocol.ReadInt(buffer);
        this.localTime = protocol.ReadLong(buffer);
        this.countryCode = protocol.ReadShort(buffer);
        this.pushNotificationKey = protocol.ReadString(buffer);
        this.clientCommonVersion = protocol.ReadInt(buffer);
        this.source = (ClientSource) protocol.ReadEnum(buffer, typeof(ClientSource));
    }

    /// <summary>
    /// Mirrors ReadPacketData step for step. Moving one write would make the receiver read every
    /// later field from the wrong bytes.
    /// </summary>
    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
        protocol.WriteByte(buffer, (byte) this.deviceType);
        protocol.WriteString(buffer, this.deviceId);
        protocol.WriteBool(buffer, this.resumingGame);
        protocol.WriteString(buffer, this.adKey);
        protocol.WriteInt(buffer, this.clientVersion);
        protocol.WriteLong(buffer, this.localTime);
        protocol.WriteShort(buffer, this.countryCode);
        protocol.WriteString(buffer, this.pushNotificationKey);
        protocol.WriteInt(buffer, this.clientCommonVersion);
        protocol.WriteByte(buffer, (byte) this.source);
    }
}

}
