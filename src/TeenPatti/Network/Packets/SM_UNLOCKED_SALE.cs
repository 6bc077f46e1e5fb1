/*
 * Sends one SalePacketData as a nested packet after a short length slot.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class SM_UNLOCKED_SALE : Packet
    {
        public SalePacketData sale;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            int len = protocol.ReadShort(buffer);
            int pos = buffer.Position;

            sale = (SalePacketData)pf.CreatePacket(buffer);

            // Resumes at the nested block's start plus its length rather than where the factory's
            // parse stopped, so any bytes the nested parse left unread are passed over.
            buffer.position(pos + len);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            //len
            protocol.WriteShort(buffer, 0);

            sale.SetPacketId(pf.GetPacketId(sale));
            sale.WritePacketBody(protocol, buffer, pf);
        }
    }
}
