/*
 * Base popup that offers the cheapest chip product for a given minimum bet. Both the close button
 * and the background tint dismiss it. UpdateIAPPackage picks the product, keeps it in appProduct
 * for subclasses, and shows its price and a chip-count label.
 */
using BranoVex.InAppPurchase;
using BranoVex.Purchase;
using BranoVex.Interface.Element;
using System;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupOutOfChips
{
    public abstract class CommonControllerPopupOutOfChips : GuiPopupController, ICommonControllerPopupOutOfChips
    {
        private readonly IServiceIAP serviceIAP;
        protected readonly IMobilePurchaseService servicePurchase;
        protected AppProduct appProduct;

        protected abstract IElementButton BackgroundTint { get; }
        protected abstract IElementButton CloseButton { get; }
        protected abstract IElementLabel LabelPrice { get; }
        protected abstract IElementLabel LabelChipAmount { get; }

        public CommonControllerPopupOutOfChips(IGuiService guiService, IServiceIAP serviceIAP, IMobilePurchaseService servicePurchase) : base(guiService)
        {
            this.serviceIAP = serviceIAP;
            this.servicePurchase = servicePurchase;
        }

        protected override void SetupInterface()
        {
            CloseButton.Register(OnClickCancel);
            BackgroundTint.Register(OnClickCancel);
        }

        public virtual void UpdateIAPPackage(long minBet)
        {
            // minBet is converted to float for the lookup, so values above 16,777,216 may be
            // rounded to the nearest representable float.
            appProduct = serviceIAP.GetLowestChipsProduct(Convert.ToSingle(minBet));
            LabelPrice.SetText(appProduct.DisplayPrice);
            // The label shows the product's formatted name with " Chips" appended.
            LabelChipAmount.SetText(appProduct.FormatedName + " Chips");
        }
    }
}
