/*
 * Describes one sale as productId, bonusMod, timeToEndInSeconds, showPopup, saleType, saleId and
 * uniqueProductId, serialised in that fixed order by both methods. SM_SALES_CONFIGURATION and
 * SM_UNLOCKED_SALE carry it as a nested packet.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Sales;

namespace TeenPatti.Network.Packets
{
    public class SalePacketData : Packet
    {
        public string productId;
        public float bonusMod;
        public long timeToEndInSeconds;
        public bool showPopup;
        public SaleType saleType;
        public long saleId;
        public long uniqueProductId;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            productId = protocol.ReadString(buffer);
            bonusMod = protocol.ReadFloat(buffer);
            timeToEndInSeconds = protocol.ReadLong(buffer);
            showPopup = protocol.ReadBool(buffer);
            saleType = (SaleType)protocol.ReadEnum(buffer, typeof(SaleType));
            saleId = protocol.ReadLong(buffer);
            uniqueProductId = protocol.ReadLong(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, productId);
            protocol.WriteFloat(buffer, bonusMod);
            protocol.WriteLong(buffer, timeToEndInSeconds);
            protocol.WriteBool(buffer, showPopup);
            // saleType is cast to one byte on writing and read back through ReadEnum with its
            // type, so it must stay between showPopup and saleId in both methods.
            protocol.WriteByte(buffer, (byte)saleType);
            protocol.WriteLong(buffer, saleId);
            protocol.WriteLong(buffer, uniqueProductId);
        }
    }
}
