/*
 * Reports a purchase outcome as productId and transactionId strings followed by a success bool.
 * Both methods keep that order, so the receiver maps each value to the same field.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Purchase;

namespace TeenPatti.Network.Packets
{
    public class SM_PURCHASE_RESPONSE : Packet
    {
        public string productId;
        public string transactionId;
        public bool success;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            productId = protocol.ReadString(buffer);
            transactionId = protocol.ReadString(buffer);
            // success is the last field, read after both strings.
            success = protocol.ReadBool(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, productId);
            protocol.WriteString(buffer, transactionId);
            protocol.WriteBool(buffer, success);
        }
    }
}
