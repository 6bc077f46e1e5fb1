/*
 * Connects the Google Play billing plugin to the shared purchase flow. When the first purchase
 * configuration arrives, the base class calls InitializePurchaseService, which subscribes to the
 * plugin's static events and then starts billing with the configured key. A billing-supported
 * event enables purchases, and a not-supported event retries the start. Each successful purchase
 * becomes a receipt packet handed to OnReceivedPurchaseReceipt. After receipts load, owned
 * purchases are replayed the same way unless their order id was already validated.
 */
using System.Collections.Generic;
using BranoVex.Analytics;
using BranoVex.Config;
using BranoVex.EventDispatcher;
using BranoVex.GameState;
using BranoVex.InAppPurchase;
using BranoVex.Interface;
using BranoVex.Network;
using BranoVex.Player;
using BranoVex.Util.TaskManager;
using System.Linq;
using CmnTools.Suice;
using TeenPatti.Network.Packets;
using Toolbox.Util;
using PurchaseConfigPacketData = TeenPatti.Network.Packets.PurchaseConfigPacketData;


namespace BranoVex.Purchase {

    public class GooglePlayPurchaseService : MobilePurchaseService {
        [Inject]
        public GooglePlayPurchaseService(BranoVexConfig config, IGuiService guiService,
            IServiceIAP serviceIAP, IPlayerService playerService, IUnityTaskManager taskManager,
            Connection connection, AnalyticsManager analyticsManager, IServiceGameState gameState,
            IGlobalEventDispatcher eventDispatcher)
            : base(config, guiService, serviceIAP, playerService, taskManager, connection, analyticsManager, gameState, eventDispatcher)
        {
            Debug.Log("#boku google play purchase service instantiated", Debug.Tag.NONE);
        }

        protected override void InitializePurchaseService()
        {
            Debug.Log("#boku google play purchase service initialized", Debug.Tag.NONE);
            // Subscribes before calling init so that init's billing events reach the handlers.
            RegisterCallbacks();
            AttemptInitGooglePurchasesAgain();
        }

        private void RegisterCallbacks()
        {
            GoogleIABManager.purchaseFailedEvent += OnPurchasedFailed;
            GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceeded;
            GoogleIABManager.consumePurchaseSucceededEvent += OnConsumeSucceeded;
            GoogleIABManager.consumePurchaseFailedEvent += OnConsumeFailed;
            // Turns billing on in the base class, which also schedules the first receipt load if
            // it is still waiting for billing.
            GoogleIABManager.billingSupportedEvent += () => SetBillingEnabled(true);
            GoogleIABManager.billingNotSupportedEvent += BillingNotSupportedEvent;

            GoogleIABManager.queryInventoryFailedEvent += OnInventoryReceivedFailed;
            GoogleIABManager.queryInventorySucceededEvent += OnInventoryReceivedSuccess;
        }

        private void OnInventoryReceivedSuccess(List<GooglePurchase> arg1, List<GoogleSkuInfo> arg2)
        {
            Debug.Log("Successfully queried Google Player inventory!");
        }

        /// <summary>
        /// Replays each owned purchase that is in the Purchased state and whose order id is not in
        /// ValidatedOrderIds through OnPurchaseSucceeded. That call consumes the purchase, credits
        /// the reward and sends the receipt to the server again.
        /// </summary>
        protected override void RevalidatePurchaseReceipts() {
            var invalidatedProductIds = new List<string>();
            foreach(var purchase in IAP.androidPurchasedItems)
            {
                Debug.Log("Purchase: " + purchase);
                if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased &&
                    !ValidatedOrderIds.Contains(purchase.orderId))
                {
                    OnPurchaseSucceeded(purchase);
                    invalidatedProductIds.Add(purchase.productId);
                }
            }
        }

        private void BillingNotSupportedEvent(string msg)
        {
            Debug.Log("Billing not supported: " + msg);
            // Retries init after a delay of 2000 in the task manager's unit, and keeps retrying
            // for as long as the plugin reports that billing is unsupported.
            TaskManager.AddTask(AttemptInitGooglePurchasesAgain, 2000);
        }

        [EventListener]
        private void OnApplicationQuit(BranoVex.EventDispatcher.Unity.UnityEventListeners.UnityApplicationQuitEvent quitEvent)
        {
            // Unbinds the billing service when the app quits.
            GoogleIAB.unbindService();
        }

        private void AttemptInitGooglePurchasesAgain()
        {
            GoogleIAB.init(Config.PurchaseServiceConfig.GooglePlayPrivateKey);
        }

        protected override void ConsumeProduct(string purchaseId) {
            GoogleIAB.consumeProduct(purchaseId);
        }

        private void OnInventoryReceivedFailed(string error)
        {
            Debug.LogError("An error occurred retreiving Google Play's product info: " + error);
        }

        /// <summary>
        /// Builds the validation packet: the purchase signature goes in reciptData and the original
        /// JSON goes in signedData.
        /// </summary>
        private void OnPurchaseSucceeded(GooglePurchase purchaseInfo)
        {
            OnReceivedPurchaseReceipt(purchaseInfo.productId, new CM_GOOGLE_APP_PURCHASE()
            {
                reciptData = purchaseInfo.signature,
                signedData = purchaseInfo.originalJson
            });
        }

        private void OnConsumeFailed(string error)
        {
            Debug.Log("An error occured conusming the product: " + error);
        }

        private void OnConsumeSucceeded(GooglePurchase purchaseInfo)
        {
            Debug.Log("Product was successfully consumed!: " + purchaseInfo);
        }
        
        private void OnPurchasedFailed(string error, int errorCode)
        {
            Debug.Log("Purchase failed: " + error + " errorCode: " + errorCode);
        }
    }
}
