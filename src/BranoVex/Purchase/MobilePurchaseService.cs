/*
 * Runs the purchase flow shared by the mobile stores. The server's purchase configuration packet
 * fills a product-id map and, on its first arrival, starts the store-specific service.
 * PurchaseProduct opens the store, and OnPurchaseComplete classifies the store's result. A store
 * subclass turns each receipt into a validation packet through OnReceivedPurchaseReceipt, which
 * credits the reward before sending it. OnReceiptValidation then records the order id, reports
 * analytics and broadcasts the success event, or takes the reward back when a live purchase fails
 * the check. Validated order ids persist in PlayerPrefs so subclasses can skip receipts that were
 * already validated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Analytics;
using BranoVex.Config;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.GameState;
using BranoVex.InAppPurchase;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Player;
using BranoVex.Util.TaskManager;
using TeenPatti.Network.Packets;
using UnityEngine;
using Packet = BranoVex.Network.Packets.Packet;
using PurchaseConfigPacketData = TeenPatti.Network.Packets.PurchaseConfigPacketData;
using Views = BranoVex.Interface.Views;

namespace BranoVex.Purchase
{
    public abstract class MobilePurchaseService : InitializeDependency, IMobilePurchaseService
    {
        /// <summary>
        /// Error code shown in the message text when the server rejects a receipt.
        /// </summary>
        private const int ERROR_VALIDATING_RECEIPT_CODE = 0;
        /// <summary>
        /// Error code shown when a validation response names a product missing from the current
        /// configuration.
        /// </summary>
        private const int SERVER_UPDATED_DURING_PURCHASE_ERROR = 1;
        /// <summary>
        /// Delay before LoadPurchaseReceipts retries after a failed product data request.
        /// </summary>
        private const int REPEAT_REQUEST_PRODUCT_DATA_MS = 5000;
        /// <summary>
        /// PlayerPrefs key for the colon-joined list of validated order ids.
        /// </summary>
        private const string CONSUMED_ORDER_IDS_PREF = "CONSUMED_ORDER_IDS";

        protected readonly BranoVexConfig Config;
        protected readonly IGuiService GuiService;
        protected readonly IUnityTaskManager TaskManager;

        /// <summary>
        /// Order ids the server has confirmed. Loaded in Initialize, appended in
        /// SaveValidatedOrderId, and read by subclasses to skip receipts that were already
        /// validated.
        /// </summary>
        protected List<string> ValidatedOrderIds = new List<string>();
        private readonly IPlayerService playerService;
        private readonly IServiceIAP serviceIAP;
        private readonly Connection connection;
        private readonly AnalyticsManager analyticsManager;
        private readonly IServiceGameState gameState;
        private readonly IGlobalEventDispatcher eventDispatcher;

        /// <summary>
        /// Maps product id to the server's purchase config and is rebuilt on every config packet.
        /// Most lookups here use the indexer directly and throw KeyNotFoundException for an unknown
        /// id.
        /// </summary>
        private readonly Dictionary<string, TeenPatti.Network.Packets.PurchaseConfigPacketData> purchaseConfigs =
            new Dictionary<string, TeenPatti.Network.Packets.PurchaseConfigPacketData>();

        private bool BillingEnabled = false;
        /// <summary>
        /// Set by OnPurchaseComplete and cleared by OnReceiptValidation, so only the response that
        /// follows a live store purchase can reverse the reward and show an error popup.
        /// </summary>
        private bool showValidationError;

        private DateTime validatingStartTime;

        /// <summary>
        /// Starts as WAITING_FOR_BILLING_ENABLED, the default for a new field, so reconnection
        /// revalidation is held back until SetBillingEnabled(true) starts the first load.
        /// </summary>
        private enum RevalidateReceiptState
        {
            WAITING_FOR_BILLING_ENABLED,
            LOADING_RECEIPTS,
            REVALIDATION_SUCCESS
        }

        /// <summary>
        /// Product of the most recent store request. GetPurchaseError looks up its config for the
        /// failure analytics.
        /// </summary>
        private string lastPurchaseProductId = string.Empty;

        // To know when to stop showing Loading App Store UI element
        private bool isPurchasing;
        /// <summary>
        /// Start of the current store purchase, used for the seconds-to-purchase value in
        /// analytics.
        /// </summary>
        private DateTime purchaseStartTime;
        /// <summary>
        /// Replaced on every PurchaseProduct call, including calls that are rejected.
        /// </summary>
        private Dictionary<string, string> analyticsAttributes = new Dictionary<string, string>();
        /// <summary>
        /// The progress popup once it is enabled and while a purchase is running; null otherwise.
        /// </summary>
        private ControllerCommonPopupMessage loadingAppStorePopup;

        /// <summary>
        /// Guards InitializePurchaseService so that it runs once, on the first config packet.
        /// </summary>
        private bool isInitialized;
        private RevalidateReceiptState revalidateReceiptState;

        protected MobilePurchaseService(BranoVexConfig config, IGuiService guiService,
            IServiceIAP serviceIAP, IPlayerService playerService, IUnityTaskManager taskManager,
            Connection connection, AnalyticsManager analyticsManager, IServiceGameState gameState,
            IGlobalEventDispatcher eventDispatcher)
        {
            this.Config = config;
            GuiService = guiService;
            this.playerService = playerService;
            TaskManager = taskManager;
            this.connection = connection;
            this.analyticsManager = analyticsManager;
            this.gameState = gameState;
            this.eventDispatcher = eventDispatcher;
            this.serviceIAP = serviceIAP;
        }
        
        /// <summary>
        /// Only restores validated order ids. Store setup waits for the server's purchase
        /// configuration in OnReceivedPurchaseConfig.
        /// </summary>
        public void Initialize()
        {
            LoadValidatedOrderIds();
        }

        /// <summary>
        /// Store-specific setup, called once from OnReceivedPurchaseConfig.
        /// </summary>
        protected abstract void InitializePurchaseService();

        /// <summary>
        /// Called after product data loads, to re-send stored receipts the store still holds.
        /// </summary>
        protected abstract void RevalidatePurchaseReceipts();

        /// <summary>
        /// Asks the store to consume the given product.
        /// </summary>
        protected abstract void ConsumeProduct(string productId);

        /// <summary>
        /// Handles the server's verdict on a receipt sent by OnReceivedPurchaseReceipt. If the
        /// product id is unknown, for example because the config changed after a server restart
        /// mid-purchase, it shows error code 1 and returns early. That early return leaves
        /// showValidationError as it was and skips the timing report.
        /// </summary>
        [PacketListener]
        protected void OnReceiptValidation(SM_PURCHASE_RESPONSE purchaseResultPacket)
        {
            if (PurchaseConfigDoesNotExist(purchaseResultPacket.productId))
            {
                Debug.LogError("Validating purchase after a server restart which doesn't exist on the client anymore! Error code " + SERVER_UPDATED_DURING_PURCHASE_ERROR);
                ShowMessage(Views.GameDataKey.Purchase_FailedTitle, Views.GameDataKey.Purchase_Error, SERVER_UPDATED_DURING_PURCHASE_ERROR);
                return;
            }

            if (purchaseResultPacket.success)
            {
                var config = purchaseConfigs[purchaseResultPacket.productId];

                // Adds the transaction id to ValidatedOrderIds and PlayerPrefs, the list that
                // subclasses check before replaying a receipt.
                SaveValidatedOrderId(purchaseResultPacket.transactionId);
                // Reported in USD with the config's price and the whole seconds since
                // OpenAppStoreForProduct set purchaseStartTime.
                analyticsManager.ReportPurchase(config.productId, "USD", config.Price, purchaseResultPacket.transactionId,
                                                playerService.IsFBConnected(), playerService.GetGamesPlayed(), playerService.GetGamesWon(),
                                                playerService.GetPlayerChips(), gameState.GameState, (int)(DateTime.Now - purchaseStartTime).TotalSeconds, 
                                                AppStorePurchaseResult.SUCCESS, Application.internetReachability, analyticsAttributes);

                Debug.Log("Successfully validated purchase: " + purchaseResultPacket.transactionId);

                // Broadcasts the amount from the same formula that credited the player in
                // OnReceivedPurchaseReceipt; it does not credit the player again.
                eventDispatcher.BroadcastEvent(
                    new EventPurchaseSuccessfull()
                    {
                        Amount = GetAmountRewarded(config),
                        Type = config.ProductType
                    });
            }
            else if (showValidationError && !purchaseResultPacket.success)
            {
                // A receipt rejected after a live purchase takes the credit back through
                // UpdatePlayerPurchaseReward with remove set, then shows error code 0.
                Debug.LogError("Error validating receipt");
                UpdatePlayerPurchaseReward(purchaseConfigs[purchaseResultPacket.productId], true);
                ShowMessage(Views.GameDataKey.Purchase_FailedTitle, Views.GameDataKey.Purchase_Error, ERROR_VALIDATING_RECEIPT_CODE);
            }

            // Cleared so that a later replayed receipt cannot raise an error popup or reverse a
            // reward.
            showValidationError = false;
            // Measures the time from sending the receipt to receiving this response.
            analyticsManager.ReportTimeToValidateReceipt((DateTime.Now - validatingStartTime).TotalSeconds, Application.internetReachability);
        }

        /// <summary>
        /// Called by a subclass with a store receipt. It consumes the product, credits the reward
        /// at once ahead of the server's answer, stamps the validation start time and then sends
        /// the packet. The product id must be in purchaseConfigs, or the indexer throws.
        /// </summary>
        protected void OnReceivedPurchaseReceipt(string productId, Packet validationPacket)
        {
            ConsumeProduct(productId);

            var config = purchaseConfigs[productId];
            UpdatePlayerPurchaseReward(config);

            validatingStartTime = DateTime.Now;
            connection.SendPacket(validationPacket);
        }

        private bool PurchaseConfigDoesNotExist(string productId)
        {
            return !purchaseConfigs.ContainsKey(productId);
        }

        /// <summary>
        /// Adds the rewarded amount to chips or premium currency according to product type. With
        /// remove set the amount is negative, so the same calls subtract it. Other product types
        /// change nothing.
        /// </summary>
        private void UpdatePlayerPurchaseReward(PurchaseConfigPacketData config, bool remove = false)
        {
            var amount = GetAmountRewarded(config, remove);

            switch (config.productType)
            {
                case ProductType.CHIPS:
                    playerService.AddChips(amount);
                    break;
                case ProductType.PREMIUM_CURRENCY:
                    playerService.AddPremiumCurrency(amount);
                    break;
            }
        }

        /// <summary>
        /// count times countMod is truncated to an int and signed, then scaled by the store
        /// product's sale bonus when serviceIAP knows the product. For example, count 1000 and
        /// countMod 1.5 give 1500, and a bonus of 1.2 gives 1800. With remove set this becomes
        /// -1500, then -1800.
        /// </summary>
        private int GetAmountRewarded(TeenPatti.Network.Packets.PurchaseConfigPacketData config, bool remove = false)
        {
            var amount = (int)(config.count * config.countMod) * (remove ? -1 : 1);
            var appProduct = serviceIAP.GetAppProduct(config.productId);
            if (appProduct != null)
            {
                amount = (int)(amount*appProduct.Data.SaleBonusPrecentage);
            }
            
            return amount;
        }

        /// <summary>
        /// Splits the stored string on colons and adds each piece to ValidatedOrderIds.
        /// </summary>
        private void LoadValidatedOrderIds()
        {
            string previousConsumedOrders = PlayerPrefs.GetString(CONSUMED_ORDER_IDS_PREF, string.Empty);
            foreach (string orderId in previousConsumedOrders.Split(':'))
            {
                ValidatedOrderIds.Add(orderId);
            }
        }

        /// <summary>
        /// Appends the id and rewrites the whole preference: a list of a and b plus c is stored as
        /// a:b:c. The list grows by one entry with every validated purchase.
        /// </summary>
        private void SaveValidatedOrderId(string consumedOrderId)
        {
            ValidatedOrderIds.Add(consumedOrderId);
            string combinedOrderIds = ValidatedOrderIds[0];
            for (int i = 1; i < ValidatedOrderIds.Count; i++)
            {
                combinedOrderIds += ":" + ValidatedOrderIds[i];
            }
            PlayerPrefs.SetString(CONSUMED_ORDER_IDS_PREF, combinedOrderIds);
        }

        /// <summary>
        /// Called on app resume. It starts a receipt load only after billing has been enabled once
        /// and while no load is running.
        /// </summary>
        protected void RevalidatePurchasesOnReconnection()
        {
            if (ShouldRevalidatePurchasesOnReconnection())
            {
                Debug.Log("#purchase trying to revalidate purchases on reconnection");
                revalidateReceiptState = RevalidateReceiptState.LOADING_RECEIPTS;
                TaskManager.AddTask(LoadPurchaseReceipts, 0);
            }
        }

        /// <summary>
        /// True only in REVALIDATION_SUCCESS, the one state of the three that neither check
        /// excludes.
        /// </summary>
        private bool ShouldRevalidatePurchasesOnReconnection()
        {
            return revalidateReceiptState != RevalidateReceiptState.LOADING_RECEIPTS
            && revalidateReceiptState != RevalidateReceiptState.WAITING_FOR_BILLING_ENABLED;
        }

        /// <summary>
        /// The first true that arrives while still waiting schedules the initial receipt load with
        /// delay 0. Later calls only set the flag that PurchaseProduct checks.
        /// </summary>
        protected void SetBillingEnabled(bool enabled)
        {
           Debug.Log("Setting MobilePurchaseService BillingEnabled: " + enabled);
           BillingEnabled = enabled;
           if (enabled && revalidateReceiptState == RevalidateReceiptState.WAITING_FOR_BILLING_ENABLED)
           {
               revalidateReceiptState = RevalidateReceiptState.LOADING_RECEIPTS;
               TaskManager.AddTask(LoadPurchaseReceipts, 0);
           }
        }

        /// <summary>
        /// Replaces the whole config map with the packet's list; a duplicate product id keeps its
        /// last entry. Only the first packet calls InitializePurchaseService.
        /// </summary>
        [PacketListener]
        protected void OnReceivedPurchaseConfig(SM_PURCHASES_CONFIGURATION purchaseConfigPacket)
        {
            purchaseConfigs.Clear();

            foreach (var receivedPurchaseConfig in purchaseConfigPacket.purchaseConfiguration)
            {
                purchaseConfigs[receivedPurchaseConfig.productId] = receivedPurchaseConfig;
            }

            if (!isInitialized)
            {
                isInitialized = true;
                InitializePurchaseService();
            }
        }

        /// <summary>
        /// Requests store data for every configured product id, passing the same array as both
        /// arguments. A null result reschedules this method after 5000 ms while the state stays
        /// LOADING_RECEIPTS, which blocks duplicate loads on resume. Any non-null result marks
        /// success and hands the receipts to the subclass.
        /// </summary>
        private void LoadPurchaseReceipts()
        {
            var productIds = purchaseConfigs.Values.Select(purchaseConfig => purchaseConfig.productId).ToArray();
            IAP.requestProductData(productIds, productIds, mobileProductInfos =>
            {
                if(mobileProductInfos == null)
                {
                    Debug.Log ("Failed to request product data and purchase receipts, trying again in " + REPEAT_REQUEST_PRODUCT_DATA_MS + "ms");
                    TaskManager.AddTask(LoadPurchaseReceipts, REPEAT_REQUEST_PRODUCT_DATA_MS);
                }
                else
                {
                    revalidateReceiptState = RevalidateReceiptState.REVALIDATION_SUCCESS;
                    RevalidatePurchaseReceipts();
                }
            });
        }

        /// <summary>
        /// Checks run in order: a purchase already in progress, the Unity editor, then billing
        /// disabled. The store opens only when all three pass. The attributes are stored first, so
        /// a rejected call still replaces them.
        /// </summary>
        public void PurchaseProduct(string productId, Dictionary<string, string> analyticsAttributes)
        {
            Debug.Log("Attempting to purchase product: " + productId + ", BillingEnabled: " + BillingEnabled);
            this.analyticsAttributes = analyticsAttributes;
            if (isPurchasing)
            {
                Debug.LogError("Attempting to start a purchase when one is already in progress! This should not be happening");
            }
            else if (Application.isEditor)
            {
                ShowMessage(Views.GameDataKey.Purchase_FailedTitle, Views.GameDataKey.Purchase_FailedEditor);
            }
            else if (!BillingEnabled)
            {
                ShowMessage(Views.GameDataKey.Purchase_FailedTitle,
                            Views.GameDataKey.Purchase_FailedBillingDisabled);
            }
            else
            {
                OpenAppStoreForProduct(productId);
            }
        }

        /// <summary>
        /// Remembers the product for failure analytics and starts the consumable purchase with a
        /// callback bound to this product id. It then marks the purchase as in progress, stamps the
        /// start time and shows the progress popup.
        /// </summary>
        protected virtual void OpenAppStoreForProduct(string productId)
        {
            lastPurchaseProductId = productId;
            IAP.purchaseConsumableProduct(productId, (success, error) => OnPurchaseComplete(success, error, productId));

            isPurchasing = true;
            purchaseStartTime = DateTime.Now;
            Debug.Log("#purchase Starting purchase: " + productId);
            GuiService.ShowGenericPopup(new PopupCommonMessageData(GameDataKeyHelper.ToLocalizationText(Views.GameDataKey.Purchase_ProgressTitle),
                                                     GameDataKeyHelper.ToLocalizationText(Views.GameDataKey.Purchase_ProgressMessage),
                                                     GameDataKeyHelper.ToLocalizationText(Views.GameDataKey.ButtonOk)),
                                                     false,
                                                     OnLoadingAppStorePopupEnabled);
        }

        /// <summary>
        /// On resume it closes any progress popup and tries receipt revalidation; pausing itself
        /// does nothing.
        /// </summary>
        [EventListener]
        private void OnApplicationPaused(BranoVex.EventDispatcher.Unity.UnityEventListeners.UnityApplicationPauseEvent pausedEvent)
        {
            if (!pausedEvent.IsPaused)
            {
                DisableLoadingAppStorePopup();
                RevalidatePurchasesOnReconnection();
            }
        }

        /// <summary>
        /// The popup may become enabled after the purchase has already finished. In that case it is
        /// closed at once rather than kept.
        /// </summary>
        private void OnLoadingAppStorePopupEnabled(ControllerCommonPopupMessage loadingAppStorePopup)
        {
            if (isPurchasing)
                this.loadingAppStorePopup = loadingAppStorePopup;
            else
                loadingAppStorePopup.Disable();
        }

        /// <summary>
        /// Does nothing when no popup is held; otherwise it closes the popup and drops the
        /// reference.
        /// </summary>
        private void DisableLoadingAppStorePopup()
        {
            if(loadingAppStorePopup != null)
            {
                loadingAppStorePopup.Disable();
                loadingAppStorePopup = null;
            }
        }

        /// <summary>
        /// Ends the in-progress state and sets showValidationError for the receipt check that
        /// follows. A failure counts as SUCCESS here unless it carries a non-empty error text; only
        /// a failure with text is classified and reported.
        /// </summary>
        private void OnPurchaseComplete(bool success, string error, string productId)
        {
            isPurchasing = false;
            showValidationError = true;

            DisableLoadingAppStorePopup();
            var purchaseResult = AppStorePurchaseResult.SUCCESS;
            if (!success 
                && error != null 
                && error != string.Empty)
            {
                purchaseResult = GetPurchaseError(error);
            }
            ProcessPurchaseResult(productId, purchaseResult);
            Debug.Log("#purchase Finished Purchasing with result: " + purchaseResult);
        }

        /// <summary>
        /// Only OTHER and ITEM_ALREADY_OWNED need action here. An owned item shows code 1 and is
        /// consumed so the store can sell it again. Cancels, connection errors and successes pass
        /// through without action.
        /// </summary>
        private void ProcessPurchaseResult(string productId, AppStorePurchaseResult purchaseResult)
        {
            switch(purchaseResult)
            {
                case AppStorePurchaseResult.OTHER:
                    GuiService.OpenPopup<TeenPatti.IAP.Interface.ControllerPopupPurchaseFailure>();
                    break;
                case AppStorePurchaseResult.ITEM_ALREADY_OWNED:
                    ShowMessage(Views.GameDataKey.Purchase_FailedTitle, Views.GameDataKey.Purchase_StoreError, 1);
                    ConsumeProduct(productId);
                    break;
            }
        }

        /// <summary>
        /// Maps the error text by substring, checked in order: "canceled", "Cannot connect", "Item
        /// Already Owned", otherwise OTHER. For example, a text containing "Item Already Owned"
        /// yields ITEM_ALREADY_OWNED. The failure is reported with an empty transaction id, and
        /// lastPurchaseProductId must be in purchaseConfigs.
        /// </summary>
        private AppStorePurchaseResult GetPurchaseError(string error)
        {
            var purchaseResult = AppStorePurchaseResult.OTHER;

            var purchaseInfo = purchaseConfigs[lastPurchaseProductId];

            if (error.Contains("canceled"))
            {
                purchaseResult = AppStorePurchaseResult.USER_CANCELLED;
            }
            else if (error.Contains("Cannot connect")) 
            {
                purchaseResult = AppStorePurchaseResult.CAN_NOT_CONNECT;
            }
            else if (error.Contains("Item Already Owned"))
            {
                purchaseResult = AppStorePurchaseResult.ITEM_ALREADY_OWNED;
            }

            analyticsManager.ReportPurchase(purchaseInfo.productId, "USD", purchaseInfo.Price, string.Empty,
                                            playerService.IsFBConnected(), playerService.GetGamesPlayed(), playerService.GetGamesWon(),
                                            playerService.GetPlayerChips(), gameState.GameState, (int)(DateTime.Now - purchaseStartTime).TotalSeconds, 
                                            purchaseResult, Application.internetReachability, analyticsAttributes);
            return purchaseResult;
        }

        /// <summary>
        /// messageParams are passed into the localized message text, for example the numeric error
        /// code.
        /// </summary>
        private void ShowMessage(Views.GameDataKey title, Views.GameDataKey message, params object[] messageParams)
        {
            GuiService.ShowGenericPopup(new PopupCommonMessageData(
                BranoVex.Data.GameDataKeyHelper.ToLocalizationText(title),
                BranoVex.Data.GameDataKeyHelper.ToLocalizationText(message, messageParams),
                BranoVex.Data.GameDataKeyHelper.ToLocalizationText(Views.GameDataKey.ButtonOk), true), false);
        }

        /// <summary>
        /// Returns null for an unknown product, where the direct indexer used elsewhere would
        /// throw.
        /// </summary>
        protected TeenPatti.Network.Packets.PurchaseConfigPacketData GetPurchaseConfig(string productId)
        {
            TeenPatti.Network.Packets.PurchaseConfigPacketData purchaseConfig;
            if (purchaseConfigs.TryGetValue(productId, out purchaseConfig))
            {
                return purchaseConfig;
            }
            return null;
        }
    }
}
