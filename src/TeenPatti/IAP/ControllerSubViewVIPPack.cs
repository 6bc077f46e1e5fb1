/*
 * Drives one VIP pack tile in the shop popup. ProviderVIPPack creates it and gives it a subview,
 * then ControllerPopupIAP hands it a product through SetPackData. SetPackData stores the product
 * and refreshes the name, price and the VIP, best-seller and sale markers. A tap on the tile
 * background buys the stored product through the mobile purchase service.
 */
using System;
using BranoVex.Data;
using BranoVex.InAppPurchase;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Purchase;
using Teenpatti.Interface.Views;
using TeenPatti.Scripts.Store;
using UnityEngine;

namespace TeenPatti.IAP
{
    public class ControllerSubviewVIPPack : GuiMappedSubviewController, IControllerSubviewVIPPack
    {
        /// <summary>
        /// Null until SetPackData is called; OnUpdate and the buy handler both read it.
        /// </summary>
        private DataContainer<AppProduct> product;
        private IMobilePurchaseService mobilePurchase;
        private IServicePurchaseAnalytics servicePurchaseAnalytics;

        public ControllerSubviewVIPPack(IGuiService guiService, IMobilePurchaseService mobilePurchase, IServicePurchaseAnalytics servicePurchaseAnalytics) : base(guiService)
        {
            this.mobilePurchase = mobilePurchase;
            this.servicePurchaseAnalytics = servicePurchaseAnalytics;
        }

        private IElementLabel Name
        {
            get {return View.GetElement<IElementLabel>(ElementsVipPack.ElementPackValue); }
        }

        private IElementLabel Price
        {
            get {return View.GetElement<IElementLabel>(ElementsVipPack.ElementPackPrice); }
        }

        private IGuiElement ParentSale
        {
            get {return View.GetElement(ElementsVipPack.GroupSale); }
        }

        private IElementLabel SaleLabel
        {
            get {return View.GetElement<IElementLabel>(ElementsVipPack.ElementSaleValue); }
        }

        private IGuiElement ParentBestSeller
        {
            get {return View.GetElement(ElementsVipPack.GroupBestSeller); }
        }
        private IGuiElement VIP
        {
            get {return View.GetElement(ElementsVipPack.ElementVIP); }
        }

        private IElementButton BuyButton
        {
            get {return View.GetElement<IElementButton>(ElementsVipPack.Background); }
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            // The whole background element serves as the buy button, so a tap anywhere on the tile
            // starts a purchase.
            BuyButton.Register(OnClickBuyPack);

        }

        private void OnClickBuyPack(IGuiElement obj)
        {
            Debug.Log("purchasing IAP: " + product);
            // Requires SetPackData to have run; with no product stored, product.Data throws
            // NullReferenceException.
            mobilePurchase.PurchaseProduct(product.Data.ProductId, servicePurchaseAnalytics.GetPurchaseAnalytics());
        }

        public void SetPackData(DataContainer<AppProduct> product)
        {
            this.product = product;
            // Refreshes the labels right away, so a later SetPackData call replaces what the tile
            // shows.
            OnUpdate();
        }

        
        private void OnUpdate()
        {
            // A null product leaves every label and marker as it was.
            if(product != null)
            {
                
                // For a VIP chips product whose FormatedName is "10M", the text becomes "10M
                // Chips" followed by a new line and " + VIP Badge".
                this.Name.SetText(product.Data.FormatedName + " " + GetPackTypeText() + GetVIPBadgeText());
                this.Price.SetText(product.Data.DisplayPrice);
                this.VIP.SetActive(product.Data.IsVIP);
                this.ParentBestSeller.SetActive(product.Data.IsBestDeal);
                this.ParentSale.SetActive(product.Data.IsOnSale);
            }
        }

        private string GetVIPBadgeText()
        {
            return product.Data.IsVIP ? "\n + VIP Badge" : string.Empty;
        }

        private string GetPackTypeText()
        {
            // Any type other than CHIPS is labelled Coins.
            return product.Data.Type == ProductType.CHIPS ? "Chips" : "Coins";
        }
    }
}
