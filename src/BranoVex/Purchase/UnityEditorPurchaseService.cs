/*
 * Implements the purchase interface for the editor; the only effect is logging the requested
 * product id.
 */
using System.Collections.Generic;

namespace BranoVex.Purchase {
    public class UnityEditorPurchaseService : IMobilePurchaseService
    {
        public void PurchaseProduct(string productId, Dictionary<string, string> analyticsAttributes)
        {
            UnityEngine.Debug.Log("editor Purchasing product: " + productId);
        }
    }
}
