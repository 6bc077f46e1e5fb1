/*
 * Base for one purchasable item in a scroll list. UpdateAppProduct binds a product container,
 * listens for its updates and redraws the item. A click asks the purchase service to buy that
 * product's id, passing analytics attributes from the subclass. Subclasses provide the UI elements
 * through the abstract getters and add their own drawing in OnUpdateView, which runs last on every
 * redraw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.PoolManager;
using BranoVex.InAppPurchase;
using BranoVex.Util;
using BranoVex.Purchase;
using UnityEngine;
using BranoVex.Util.Precondition;
using BranoVex.Analytics;
using BranoVex.Analytics.Event;

namespace BranoVex.Interface.Common.PopupIAP
{
    public abstract class ControllerCommonDynamicIAP : GuiPoolItemController, IControllerCommonDynamicIAP
    {
        private const string SALE_TEXT = "Sale";
        private const string BEST_DEAL_TEXT = "Best Deal";

        private IMobilePurchaseService mobilePurchase;

        protected IElementButton buttonIAP;
        protected IElementSprite iconIAP;
        protected IElementSprite iconVIP;
        protected IElementSprite ribbonSale;
        protected IElementLabel labelPackage;
        protected IElementLabel labelSale;
        protected IElementLabel labelPrice;
        protected IElementSprite spriteSaleRibbon;
        protected IElementSprite spriteBestDealRibbon;
        protected IElementSprite spriteComboBestDealAndSaleRibbon;

        protected abstract void OnUpdateView();

        protected abstract IElementButton ButtonIAP { get; }
        /// <summary>
        /// Unlike the abstract element getters, this getter and SpriteComboBestDealAndSaleRibbon
        /// fall back to a field, so a subclass either fills the field or overrides the getter.
        /// </summary>
        protected virtual IElementSprite IconIAP { get { return iconIAP; } }
        protected abstract IElementSprite IconVIP { get; }
        protected abstract IElementSprite RibbonSale { get; }
        protected abstract IElementLabel LabelPackage { get; }
        protected abstract IElementLabel LabelSale { get; }
        protected abstract IElementLabel LabelPrice { get; }

        protected abstract IElementSprite SpriteSaleRibbon { get; }

        protected abstract IElementSprite SpriteBestDealRibbon { get; }

        protected virtual IElementSprite SpriteComboBestDealAndSaleRibbon { get { return spriteComboBestDealAndSaleRibbon; } }

        protected abstract Dictionary<string, string> GetPurchaseAnalyticsAttributes();

        public ControllerCommonDynamicIAP(IGuiService guiService, IGuiView view, IMobilePurchaseService mobilePurchase) : base(guiService, view)
        {
            this.mobilePurchase = mobilePurchase;
        }

        public DataContainer<AppProduct> AppProduct { get; private set; }

        protected override void RegisterClickHandler()
        {
            ButtonIAP.Register(OnClickButton);
        }

        /// <summary>
        /// This reads AppProduct.Data, so UpdateAppProduct must have bound a product before the
        /// first click.
        /// </summary>
        private void OnClickButton(IGuiElement el)
        {
            Debug.Log("purchasing IAP: " + AppProduct);
            mobilePurchase.PurchaseProduct(AppProduct.Data.ProductId, GetPurchaseAnalyticsAttributes());
        }

        public void UpdateAppProduct(DataContainer<AppProduct> appProduct)
        {
            this.AppProduct = appProduct;
            // The listener makes later changes to the container redraw the item, and the direct
            // call below draws the current data straight away.
            appProduct.AddUpdateListener(UpdateView);
            this.UpdateView();
        }

        protected virtual void UpdateView()
        {
            Preconditions.CheckArgument(this.AppProduct != null, "App product cannot be null");

            IconVIP.SetActive(AppProduct.Data.IsVIP);
            IconIAP.SetSpriteName(AppProduct.Data.ChipsSpriteName);
            IconIAP.MakePixelPerfect();

            LabelPackage.SetText(this.AppProduct.Data.DisplayName);
            // The label reads "$ " followed by Price, e.g. "$ 4.99".
            LabelPrice.SetText(new StringBuilder("$ ").Append(AppProduct.Data.Price));

            // hide it by default
            SpriteComboBestDealAndSaleRibbon.SetActive(false);
            SpriteSaleRibbon.SetActive(false);
            SpriteBestDealRibbon.SetActive(false);

            // At most one ribbon ends up shown: both flags pick the combined ribbon, a single flag
            // picks its own ribbon, and no flags leaves all three hidden. The reset above also
            // clears any ribbon left over from earlier data.
            if (AppProduct.Data.IsOnSale && AppProduct.Data.IsBestDeal)
            {
                SpriteComboBestDealAndSaleRibbon.SetActive(true);
            }
            else if (AppProduct.Data.IsOnSale)
            {
                SpriteSaleRibbon.SetActive(true);
            }
            else if (AppProduct.Data.IsBestDeal)
            {
                SpriteBestDealRibbon.SetActive(true);
            }

            OnUpdateView();
        }

    }
}
