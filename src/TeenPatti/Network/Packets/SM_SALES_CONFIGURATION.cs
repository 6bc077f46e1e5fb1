/*
 * Sends a list of sales as a short count, with each SalePacketData nested behind a short length
 * slot, the same framing SM_PURCHASES_CONFIGURATION uses for its entries.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class SM_SALES_CONFIGURATION : Packet
    {
        public SalePacketData[] sales;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            sales = new SalePacketData[(int)buffer.getShort()];
            for (int i = 0; i < sales.Length; ++i)
            {
                int len = protocol.ReadShort(buffer);
                int pos = buffer.Position;

                sales[i] = (SalePacketData)pf.CreatePacket(buffer);

                // Skips to this sale's start plus its length, so the next length slot is read from
                // the right place; e.g. pos 10 and len 40 resume at 50.
                buffer.position(pos + len);
            }
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteShort(buffer, sales.Length);
            for (int i = 0; i < sales.Length; ++i)
            {
                //len
                protocol.WriteShort(buffer, 0);

                sales[i].SetPacketId(pf.GetPacketId(sales[i]));
                sales[i].WritePacketBody(protocol, buffer, pf);
            }
        }
    }
}
