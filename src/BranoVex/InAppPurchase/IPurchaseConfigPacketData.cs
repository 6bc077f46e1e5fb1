/*
 * A read-only description of one purchasable product: its id, count, type, name, badges, display
 * order, multiplier, price as a display string and as a float with currency, and its market.
 */
using BranoVex.Purchase;
using BranoVex.Util;

namespace BranoVex.InAppPurchase
{
    public interface IPurchaseConfigPacketData
    {
        string ProductId { get; }
        int Count { get; }
        ProductType ProductType { get; }
        string Name { get; }
        bool IsVIPBadge { get; }        
        bool IsBestSeller { get; }
        byte DisplayOrder { get; }
        float DefaultMultiplier { get; }
        string DisplayPrice { get; }
        float Price { get; }
        string Currency { get; }
        MarketType MarketType { get; }
    }

}
