/*
 * Looks up store products by product id or sale id, wrapped in DataContainers, and picks a chips
 * product for a minimum chip amount.
 */
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Purchase;
using BranoVex.Util;
using UnityEngine;

namespace BranoVex.InAppPurchase
{
    [ImplementedBy(typeof(ServiceIAP))]
    public interface IServiceIAP
    {
        DataContainer<AppProduct> GetAppProduct(string productId);
        AppProduct GetLowestChipsProduct(float minChips);
        DataContainer<AppProduct> GetAppProdctOnSale(long saleId);
    }
}
