/*
 * Shows the popup after a successful purchase: Update shows the chips or coins icon and writes the
 * credited amount with a CHIPS or COINS label, and both the play-now button and the background
 * close it.
 */
using System;
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Util.Extension;
using Teenpatti.Interface.Views;
using TeenPatti.Interface;
using BranoVex.Purchase;

namespace TeenPatti.IAP
{
    [Singleton]
    public class ControllerPurchaseComplete : GuiPopupController, IControllerPurchaseComplete
    {
        [Inject]
        public ControllerPurchaseComplete(IGuiService guiService) : base(guiService)
        {
        }

        private IGuiElement ChipsIcon
        {
            get { return View.GetElement(ElementsViewPopupPurchaseComplete.ChipsIcon); }
        }
        private IGuiElement CoinsIcon
        {
            get {return View.GetElement(ElementsViewPopupPurchaseComplete.CoinsIcon); }
        }

        private IElementLabel Amount
        {
            get {return View.GetElement<IElementLabel>(ElementsViewPopupPurchaseComplete.LabelChipsCredited); }
        }

        protected override void RegisterClickHandler()
        {
            base.RegisterClickHandler();

            View.GetElement<IElementButton>(ElementsViewPopupPurchaseComplete.ButtonPlayNow).Register(OnClickCancel);
            View.GetElement<IElementButton>(ElementsViewPopupPurchaseComplete.TextureBackground).Register(OnClickCancel);
        }

        public void Update(long amount, ProductType type)
        {
            // A type other than CHIPS or PREMIUM_CURRENCY hides both icons.
            ChipsIcon.SetActive(type == ProductType.CHIPS);
            CoinsIcon.SetActive(type == ProductType.PREMIUM_CURRENCY);
            // Every non-CHIPS type is labelled COINS, so the label does not track the icon for
            // other types.
            Amount.SetText(string.Format("{0} {1}", amount.Balancify(), type == ProductType.CHIPS ? "CHIPS" : "COINS"));
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupPurchaseComplete;
        }
    }
}
