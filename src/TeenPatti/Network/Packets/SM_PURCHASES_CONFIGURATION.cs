/*
 * Sends the list of purchasable products. SM_PURCHASES_CONFIGURATION writes a short count and then
 * each PurchaseConfigPacketData as a nested packet behind a short length slot. On reading, the
 * factory builds each entry, and the position is then moved to the entry's start plus its length.
 * Each entry serialises its fields in one fixed order and exposes most of them through
 * IPurchaseConfigPacketData properties.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Purchase;
using BranoVex.InAppPurchase;

namespace TeenPatti.Network.Packets
{
    public class PurchaseConfigPacketData : Packet, IPurchaseConfigPacketData
    {
        public string productId;
        public int count;
        /// <summary>
        /// removed_usdPrice still takes a float slot after count, so it must stay in both methods
        /// to keep every later field aligned.
        /// </summary>
        public float removed_usdPrice;
        public ProductType productType;
        public string name;
        public bool addsVipBadge;
        public byte imageId;
        public bool bestSeller;
        public byte displayOrder;
        public float countMod;
        public string priceToDisplay;
        public float priceValue;
        public string currency;
        public MarketType marketType;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            productId = protocol.ReadString(buffer);
            count = protocol.ReadInt(buffer);
            removed_usdPrice = protocol.ReadFloat(buffer);
            // Enum fields go out as a single byte through a cast and come back through ReadEnum
            // with the enum's type; productType and marketType must keep these positions on both
            // sides.
            productType = (ProductType)protocol.ReadEnum(buffer, typeof(ProductType));
            name = protocol.ReadString(buffer);
            addsVipBadge = protocol.ReadBool(buffer);

            // imageId and removed_usdPrice have no property below, so only the public fields
            // expose them.
            imageId = protocol.ReadByte(buffer);
			bestSeller = protocol.ReadBool(buffer);
            displayOrder = protocol.ReadByte(buffer);
            countMod = protocol.ReadFloat(buffer);
            priceToDisplay = protocol.ReadString(buffer);
            priceValue = protocol.ReadFloat(buffer);
            currency = protocol.ReadString(buffer);
            marketType = (MarketType)protocol.ReadEnum(buffer, typeof(MarketType));
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, productId);
            protocol.WriteInt(buffer, count);
            protocol.WriteFloat(buffer, removed_usdPrice);
            protocol.WriteByte(buffer, (byte)productType);
            protocol.WriteString(buffer, name);
            protocol.WriteBool(buffer, addsVipBadge);

            protocol.WriteByte(buffer, imageId);
            protocol.WriteBool(buffer, bestSeller);
            protocol.WriteByte(buffer, displayOrder);
            protocol.WriteFloat(buffer, countMod);

            protocol.WriteString(buffer, priceToDisplay);
            protocol.WriteFloat(buffer, priceValue);
            protocol.WriteString(buffer, currency);
            protocol.WriteByte(buffer, (byte)marketType);
        }

        /// <summary>
        /// The properties only wrap the public fields. Their private setters are not called in this
        /// class, since ReadPacketData assigns the fields directly.
        /// </summary>
        public string ProductId { get { return productId; } private set { productId = value; } }
        public int Count { get { return count; } private set { count = value; } }
        public ProductType ProductType { get { return productType; } private set { productType = value; } }
        public string Name { get { return name; } private set { name = value; } }
        public bool IsVIPBadge { get { return addsVipBadge; } private set { addsVipBadge = value; } }
        public bool IsBestSeller { get { return bestSeller; } private set { bestSeller = value; } }
        public byte DisplayOrder { get { return displayOrder; } private set { displayOrder = value; } }
        /// <summary>
        /// DefaultMultiplier is the interface name for countMod, just as IsVIPBadge reads
        /// addsVipBadge and IsBestSeller reads bestSeller.
        /// </summary>
        public float DefaultMultiplier { get { return countMod; } private set { countMod = value; } }
        public string DisplayPrice { get { return priceToDisplay; } private set { priceToDisplay = value; } }
        public float Price { get { return priceValue; } private set { priceValue = value; } }
        public string Currency { get { return currency; } private set { currency = value; } }
        public MarketType MarketType { get { return marketType; } private set { marketType = value; } }
    }

    public class SM_PURCHASES_CONFIGURATION : Packet
    {
        public PurchaseConfigPacketData[] purchaseConfiguration;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // The entry count comes first as a short; a count of 0 gives an empty array, and the
            // loop reads nothing more.
            purchaseConfiguration = new PurchaseConfigPacketData[(int)buffer.getShort()];
            for (int i = 0; i < purchaseConfiguration.Length; ++i)
            {
                int len = protocol.ReadShort(buffer);
                int pos = buffer.Position;

                purchaseConfiguration[i] = (PurchaseConfigPacketData)pf.CreatePacket(buffer);

                // Moves to this entry's start plus its length, so the next entry's length slot is
                // read next; e.g. pos 4 and len 30 put the next slot at 34.
                buffer.position(pos + len);
            }
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // purchaseConfiguration and every entry in it must be non-null. Each entry is stamped
            // with its factory id, and its body follows its length slot.
            protocol.WriteShort(buffer, purchaseConfiguration.Length);
            for (int i = 0; i < purchaseConfiguration.Length; ++i)
            {
                //len
                protocol.WriteShort(buffer, 0);

                purchaseConfiguration[i].SetPacketId(pf.GetPacketId(purchaseConfiguration[i]));
                purchaseConfiguration[i].WritePacketBody(protocol, buffer, pf);
            }
        }
    }
}
