/*
 * Fills one in-app purchase pack view from the current AppProduct. The overridden properties look
 * up the base class's labels and sprites by ElementsIAPPack ids. UpdateView writes the name, pack
 * type and price, switches the VIP icon and the best-seller and sale groups, and then calls the
 * OnUpdateView hook.
 */
using System;
using System.Collections.Generic;
using TeenPatti.GameTable;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupIAP;
using BranoVex.Interface.Element;
using BranoVex.Purchase;
using BranoVex.Util.Precondition;
using Teenpatti.Interface.Views;

namespace TeenPatti.IAP
{
    /// <summary>
    /// Controller, which represents every generated IAP item, choosing between Sale and Best options etc.
    /// </summary>
    public class ControllerDynamicIAP : ControllerCommonDynamicIAP
    {
        private readonly IServiceGameTable serviceGameTable;

        //ctor
        public ControllerDynamicIAP(IGuiService guiService, IGuiView view, IMobilePurchaseService mobilePurchase) : base(guiService, view, mobilePurchase)
        {}

        /// <summary>
        /// Each of these properties looks the element up in the view again on every access instead
        /// of caching it.
        /// </summary>
        protected override IElementButton ButtonIAP
        {
            get { return View.GetElement<IElementButton>(ElementsIAPPack.ElementButton); }
        }

        protected override IElementSprite IconVIP
        {
            get { return View.GetElement<IElementSprite>(ElementsIAPPack.ElementVIP); }
        }

        protected override IElementSprite RibbonSale
        {
            get { return View.GetElement<IElementSprite>(ElementsIAPPack.ElementSaleBanner); }
        }

        protected override IElementLabel LabelPackage
        {
            get { return View.GetElement<IElementLabel>(ElementsIAPPack.ElementPackValue); }
        }

        protected override IElementLabel LabelSale
        {
            get { return View.GetElement<IElementLabel>(ElementsIAPPack.ElementSaleValue); }
        }

        protected override IElementLabel LabelPrice
        {
            get { return View.GetElement<IElementLabel>(ElementsIAPPack.ElementPackPrice); }
        }

        /// <summary>
        /// This resolves the same ElementSaleBanner element as RibbonSale, so both properties
        /// return one sprite.
        /// </summary>
        protected override IElementSprite SpriteSaleRibbon
        {
            get { return View.GetElement<IElementSprite>(ElementsIAPPack.ElementSaleBanner); }
        }

        protected override IElementSprite SpriteBestDealRibbon
        {
            get { return View.GetElement<IElementSprite>(ElementsIAPPack.ElementBestSellerBanner); }
        }

        private IGuiElement SaleParent
        {
            get { return View.GetElement(ElementsIAPPack.GroupSale); }
        }

        private IGuiElement BestSellerParent
        {
            get { return View.GetElement(ElementsIAPPack.GroupBestSeller); }
        }

      

        /// <summary>
        /// Empty hook that runs at the end of UpdateView, after every element has been set.
        /// </summary>
        protected override void OnUpdateView()
        {
        }

        /// <summary>
        /// Builds a new empty dictionary on each call, so this controller supplies no purchase
        /// analytics attributes.
        /// </summary>
        protected override Dictionary<string, string> GetPurchaseAnalyticsAttributes()
        {
            return new Dictionary<string, string>();
        }

        protected override void UpdateView()
        {
            // Checked first because every later line reads AppProduct.Data.
            Preconditions.CheckArgument(AppProduct != null,"App product cannot be null");

            // For example, a FormatedName of "500" on a Chip pack gives the two-line text
            // "500\nChips".
            LabelPackage.SetText(AppProduct.Data.FormatedName + "\n" + GetPackTypeText());
            LabelPrice.SetText(AppProduct.Data.DisplayPrice);

            IconVIP.SetActive(AppProduct.Data.IsVIP);
            BestSellerParent.SetActive(AppProduct.Data.IsBestDeal);

            // The VIP, best-deal and sale flags are set independently, so a pack can show any mix
            // of them at once.
            SaleParent.SetActive(AppProduct.Data.IsOnSale);
            
            OnUpdateView();
        }

        private string GetPackTypeText()
        {
            // Any type other than Chip is labelled "Coins".
            return (AppProduct.Data.Type == IAPPackType.Chip) ? "Chips" : "Coins";
        }
    }
}
