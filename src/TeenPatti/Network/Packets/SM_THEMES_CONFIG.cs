/*
 * Carries the theme list as a short count followed by one length-framed ThemePacketData each,
 * built through the packet factory. Reading jumps to start plus length after each record.
 */
using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;




namespace TeenPatti.Network.Packets{
public class SM_THEMES_CONFIG: BranoVex.Network.Packets.Packet
{
	public ThemePacketData[] themes;
	
	public SM_THEMES_CONFIG()
	{		
	}
	
    protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		themes = new ThemePacketData[buffer.getShort()];
		for(int i=0; i<themes.Length; i++)
		{
			int packetLength = protocol.ReadShort(buffer);
			int pos = buffer.Position;
			themes[i] = (ThemePacketData)pf.CreatePacket(buffer, null);
			buffer.position(pos + packetLength);
		}
	}

    protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
    {
		protocol.WriteShort(buffer, themes.Length);
		for(int i=0; i<themes.Length; i++)
		{
			// Each theme gets a zero length slot, its factory id and its body. A null entry
			// throws.
			protocol.WriteShort(buffer, 0);
			themes[i].SetPacketId(pf.GetPacketId(themes[i]));
			themes[i].WritePacketBody(protocol, buffer, pf);
		}
	}
}

}
