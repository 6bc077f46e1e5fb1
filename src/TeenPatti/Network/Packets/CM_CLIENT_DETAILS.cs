/*
 * Packet of two strings, deviceModel followed by operatingSystem. Both serialization methods keep
 * this order, so a new field must be added at the same position in each.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_CLIENT_DETAILS : Packet
	{
		public string deviceModel;
		public string operatingSystem;
        
		public CM_CLIENT_DETAILS ()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			deviceModel = protocol.ReadString(buffer);
			operatingSystem = protocol.ReadString(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteString(buffer, deviceModel);
			protocol.WriteString(buffer, operatingSystem);
		}
	}
}
