/*
 * Purchase service for builds that sell through external payment gateways instead of an app store.
 * Initialization turns billing on, and receipt revalidation and consumption only log errors. A
 * purchase looks up the product's config and branches on its market type. BOKUPAY asks the server
 * to prepare the purchase, then opens the returned URL in the payment gateway popup, or shows an
 * error popup if preparation fails. DIRECPAY builds a query URL locally and opens it in the same
 * popup.
 */
using CmnTools.Suice;
using BranoVex.Analytics;
using BranoVex.Config;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.GameState;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using BranoVex.InAppPurchase;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Player;
using BranoVex.Util.TaskManager;
using UnityEngine;
using Packets = TeenPatti.Network.Packets;

namespace BranoVex.Purchase
{
    public class BokuDirectPayPurchaseService : MobilePurchaseService
    {
        private const string DIRECT_PAY_URL = "https://www.payments.example/direcpay/tp/index.php?";
        
        private readonly Connection connection;
        private readonly IPlayerService servicePlayer;
        private readonly IGuiService guiService;
        
        [Inject]
        public BokuDirectPayPurchaseService(BranoVexConfig config, IGuiService guiService, IServiceIAP serviceIAP, IPlayerService playerService, 
            IUnityTaskManager taskManager, Connection connection, AnalyticsManager analyticsManager, 
            IServiceGameState gameState, IGlobalEventDispatcher eventDispatcher, IPlayerService servicePlayer) 
            : base(config, guiService, serviceIAP, playerService, taskManager, connection, analyticsManager, gameState, eventDispatcher)
        {
            this.connection = connection;
            this.servicePlayer = servicePlayer;
            this.guiService = guiService;
            Debug.Log("#boku direct pay service instantiated");
        }

        protected override void InitializePurchaseService()
        {
            Debug.Log("#boku direct pay service initialized");
            SetBillingEnabled(true);
        }

        protected override void RevalidatePurchaseReceipts()
        {
            // Logged as an error if called; there are no store receipts to check on this path.
            Debug.LogError("#boku revalidate purchases not required for 3rd party payment gateways");
        }

        protected override void ConsumeProduct(string productId)
        {
            Debug.LogError("#boku ConsumeProduct not required for 3rd party payment gateways");
        }
        
        protected override void OpenAppStoreForProduct(string productId)
        {
            Packets.PurchaseConfigPacketData product = GetPurchaseConfig(productId);
            // Market types other than these two match no case, so nothing happens.
            switch(product.MarketType) {
                case MarketType.BOKUPAY:
                    StartPurchaseWithBoku(product);
                    break;
                case MarketType.DIRECPAY:
                    StartPurchaseWithDirectPay(product);
                    break;
            }
        }
        
        private void StartPurchaseWithBoku(Packets.PurchaseConfigPacketData product)
        {
            Debug.Log("#boku sending cm_boku_prepare_purchase: "+product.productId);
            // Only sends the request; the purchase continues in OnBokuBuyUrl or OnBokuPrepFailed
            // when the server answers.
            connection.SendPacket(new Packets.CM_BOKU_PREPARE_PURCHASE {productId = product.ProductId});
        }
        
        [PacketListener]
        private void OnBokuBuyUrl(Packets.SM_BOKU_BUY_URL packet)
        {
            Debug.Log("#boku Trying to open Url: " + packet.url);
            // The callback hands the URL sent by the server to the gateway popup's controller.
            guiService.OpenPopup<ControllerPopupPaymentGatway>(controller => 
            {
                controller.SetupPaymentGateway(packet.url);
            }, true);
        }
        
        [PacketListener]
        private void OnBokuPrepFailed(Packets.SM_BOKU_PREPARE_FAILED packet)
        {
            Debug.LogError("#boku Prep failed: " + packet.msg);
            
                // The server's failure message is inserted into the localized error text.
                guiService.ShowGenericPopup(
                    new PopupCommonMessageData(GameDataKey.Purchase_FailedTitle.ToLocalizationText(),
                        GameDataKey.Purchase_Error.ToLocalizationText(packet.msg),
                        GameDataKey.ButtonOk.ToLocalizationText(), false), true);
        }


        private void StartPurchaseWithDirectPay(Packets.PurchaseConfigPacketData product)
        {
            // The query carries the player's unique id, the escaped product id and name, and the
            // price as it is. The gameserver value is DEV in debug builds and PROD otherwise; for
            // example, a debug build produces gameserver=DEV.
            string directPayUrl = DIRECT_PAY_URL + "userid=" + servicePlayer.MyPlayerData.PlayerInfo.UniqueId +
                                  "&productid=" + WWW.EscapeURL(product.ProductId) + "&env=PROD&gameserver=" +
                                  (Debug.isDebugBuild ? "DEV" : "PROD") + "&productname=" +
                                  WWW.EscapeURL(product.Name)+ "&price=" + product.Price;
            Debug.Log("#boku sending Directpay url: "+ directPayUrl);
            guiService.OpenPopup<ControllerPopupPaymentGatway>(controller => 
            {
                controller.SetupPaymentGateway(directPayUrl);
            }, true);
        }
    }
}
