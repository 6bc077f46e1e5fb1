namespace BranoVex.Sales
{
  //! Type of sale
  public enum SaleType
  {
    /// <summary>
    /// PRODUCT_ID targets a single product, while the other values cover every pack of one kind.
    /// </summary>
    PRODUCT_ID       = 0,
    ALL_CHIPS_PACKS   = 1,
    ALL_PREMIUM_PACKS       = 2
  }
}
