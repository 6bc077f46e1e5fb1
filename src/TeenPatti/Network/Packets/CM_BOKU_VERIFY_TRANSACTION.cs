/*
 * Packet of two strings, productId then transactionId. The read and write methods use the same
 * order, and swapping them on one side would mix the two values up on the other.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_BOKU_VERIFY_TRANSACTION : Packet
	{
		public string productId;
		public string transactionId;

		public CM_BOKU_VERIFY_TRANSACTION ()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			productId = protocol.ReadString(buffer);
			transactionId = protocol.ReadString(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteString(buffer, productId);
			protocol.WriteString(buffer, transactionId);
		}
	}
}
