/*
 * Packet whose body is a single url string, read and written as its only field, with no check on
 * its content here.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_BOKU_BUY_URL : Packet
	{
		public string url;

		public SM_BOKU_BUY_URL ()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			url = protocol.ReadString(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteString(buffer, url);
		}
	}
}
