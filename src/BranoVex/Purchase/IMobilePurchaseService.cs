/*
 * Starts a purchase for a product id and passes analytics attributes along.
 */
using System.Collections.Generic;

namespace BranoVex.Purchase
{
  public interface IMobilePurchaseService
  {
    void PurchaseProduct( string productId, Dictionary<string, string> analyticsAttributes );
  }
}
