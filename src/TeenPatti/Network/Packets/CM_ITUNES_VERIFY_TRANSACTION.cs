/*
 * Carries a product id and its receipt data as two strings, productId first and then receiptData.
 * Both methods keep that order; changing it in only one of them would swap the two values on the
 * other side.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Purchase;

namespace TeenPatti.Network.Packets
{
    public class CM_ITUNES_VERIFY_TRANSACTION : Packet
    {
        public string productId;
        public string receiptData;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            productId = protocol.ReadString(buffer);
            receiptData = protocol.ReadString(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, productId);
            protocol.WriteString(buffer, receiptData);
        }
    }
}
