/*
 * Client packet carrying one productId string; ReadPacketData and WritePacketData each handle only
 * that field, so the body is one string.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;


namespace TeenPatti.Network.Packets
{
	public class CM_BOKU_PREPARE_PURCHASE : Packet
	{
		public string productId;
	
		public CM_BOKU_PREPARE_PURCHASE ()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			productId = protocol.ReadString(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteString(buffer, productId);
		}
	}
}
