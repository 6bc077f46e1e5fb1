// Stands in for the Prime31 Google Play billing plugin (GoogleIAB calls, GoogleIABManager events, GooglePurchase,
// GoogleSkuInfo) and its cross-platform IAP helper (IAP, IAPProduct). Billing is supported, but a purchase answers
// "not paid" unless a test's own call sets BillingStandIn.Paid; a paid purchase stays in the inventory until consumed
// (IAP.androidPurchasedItems holds the inventory as the last product data request found it).
// A receipt is signed as the store would: SHA-256 (hex) of the app's key, given to GoogleIAB.init, and the receipt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

public class GooglePurchase
{
    public enum GooglePurchaseState
    {
        Purchased,
        Canceled,
        Refunded
    }

    public string orderId;
    public string productId;
    public GooglePurchaseState purchaseState;
    public string originalJson;
    public string signature;

    public override string ToString()
    {
        return originalJson;
    }
}

public class GoogleSkuInfo
{
    public string productId;
}

public class IAPProduct
{
    public string productId;
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void Clear()
    {
        billingSupportedEvent = null;
        billingNotSupportedEvent = null;
        queryInventorySucceededEvent = null;
        queryInventoryFailedEvent = null;
        purchaseSucceededEvent = null;
        purchaseFailedEvent = null;
        consumePurchaseSucceededEvent = null;
        consumePurchaseFailedEvent = null;
    }

    internal static void OnInit()
    {
        if (!BillingStandIn.BillingSupported)
        {
            billingNotSupportedEvent?.Invoke("billing unavailable");
            return;
        }
        billingSupportedEvent?.Invoke();
        queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(BillingStandIn.Inventory), new List<GoogleSkuInfo>());
    }

    internal static void OnPurchase(GooglePurchase purchase, string error)
    {
        if (purchase != null)
        {
            purchaseSucceededEvent?.Invoke(purchase);
        }
        else
        {
            purchaseFailedEvent?.Invoke(error, 1);
        }
    }

    internal static void OnConsume(GooglePurchase purchase, string productId)
    {
        if (purchase != null)
        {
            consumePurchaseSucceededEvent?.Invoke(purchase);
        }
        else
        {
            consumePurchaseFailedEvent?.Invoke("not owned: " + productId);
        }
    }
}

public static class GoogleIAB
{
    internal static string Key;

    public static void init(string publicKey)
    {
        Key = publicKey;
        GoogleIABManager.OnInit();
    }

    public static void consumeProduct(string productId)
    {
        GooglePurchase purchase = BillingStandIn.Inventory.Find(p => p.productId == productId);
        BillingStandIn.Inventory.Remove(purchase);
        GoogleIABManager.OnConsume(purchase, productId);
    }

    public static void unbindService()
    {
    }
}

public static class IAP
{
    public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();

    public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
    {
        androidPurchasedItems = new List<GooglePurchase>(BillingStandIn.Inventory);
        completionHandler(BillingStandIn.BillingSupported
            ? Array.ConvertAll(androidSkus, sku => new IAPProduct { productId = sku }).ToList()
            : null);
    }

    /// <summary>The store answers on the next frame, after its own dialog.</summary>
    public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
    {
        BillingStandIn.Requests.Add(productId);
        bool paid = BillingStandIn.Paid;
        new UnityEngine.GameObject("BillingStandIn").AddComponent<BillingAnswer>().Answer = () =>
        {
            if (!paid)
            {
                GoogleIABManager.OnPurchase(null, "not paid");
                completionHandler(false, "not paid");
                return;
            }
            GooglePurchase purchase = BillingStandIn.AddPurchase(productId, "order." + Guid.NewGuid().ToString("N"));
            GoogleIABManager.OnPurchase(purchase, null);
            completionHandler(true, null);
        };
    }
}

internal class BillingAnswer : UnityEngine.MonoBehaviour
{
    internal Action Answer;

    private void Update()
    {
        Destroy(gameObject);
        Answer();
    }
}

/// <summary>Stand-in only: what the billing answers.</summary>
public static class BillingStandIn
{
    /// <summary>False: every purchase fails as not paid. Only a test sets it.</summary>
    public static bool Paid;
    public static bool BillingSupported = true;
    /// <summary>The products asked for, paid or not.</summary>
    public static readonly List<string> Requests = new List<string>();
    /// <summary>The paid purchases not consumed yet.</summary>
    public static readonly List<GooglePurchase> Inventory = new List<GooglePurchase>();

    /// <summary>A paid purchase in the inventory, as one the app has not consumed yet (e.g. it stopped mid-purchase).</summary>
    public static GooglePurchase AddPurchase(string productId, string orderId)
    {
        string json = "{\"orderId\":\"" + orderId + "\",\"productId\":\"" + productId + "\",\"purchaseState\":0}";
        GooglePurchase purchase = new GooglePurchase
        {
            orderId = orderId, productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased,
            originalJson = json, signature = Sign(GoogleIAB.Key, json)
        };
        Inventory.Add(purchase);
        return purchase;
    }

    public static string Sign(string key, string receipt)
    {
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key + receipt)));
    }

    public static void Reset()
    {
        Paid = false;
        BillingSupported = true;
        Requests.Clear();
        Inventory.Clear();
        IAP.androidPurchasedItems.Clear();
        GoogleIABManager.Clear();
    }
}
