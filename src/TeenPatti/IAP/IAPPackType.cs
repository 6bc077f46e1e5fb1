using BranoVex.Purchase;

namespace TeenPatti.IAP
{
    /// <summary>
    /// The pack kinds the IAP tiles tell apart, as product types.
    /// </summary>
    public static class IAPPackType
    {
        public const ProductType Chip = ProductType.CHIPS;
    }
}
