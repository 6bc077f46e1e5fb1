namespace BranoVex.Purchase
{
  //! Possible result of apple app store purchase
  public enum AppStorePurchaseResult
  {
    /// <summary>
    /// The numeric values are fixed; note that SUCCESS is 3, not 0.
    /// </summary>
    CAN_NOT_CONNECT = 0,  //! failed to connect to apple servers
    USER_CANCELLED = 1,   //! user canceled the transaction
    OTHER = 2,            //! other apple error
    SUCCESS = 3,          //! success
    /// <summary>
    /// Arrives when the product has already been bought.
    /// </summary>
    ITEM_ALREADY_OWNED = 4 //! Item already purchased
  }
}
