/*
 * Base yes/no popup that registers itself with GuiService when initialized. SetInformation fills
 * the four labels and registers new handlers on confirm, deny and background. Any of them disables
 * the popup, and OnDisabled clears the handlers again.
 */
using System;
using BranoVex.Interface.Element;
using BranoVex.Interface.Layer;
using BranoVex.Interface.Views;

namespace BranoVex.Interface.Common.PopupConfirmation
{
    public abstract class ControllerCommonPopupConfirmation : GuiPopupController
    {
        protected ControllerCommonPopupConfirmation(IGuiService guiService) : base(guiService)
        {
        }
        public override void Initialize()
        {
            base.Initialize();
            // Lets GuiService find this popup when it needs a confirmation.
            GuiService.RegisterConfirmationPopup(this);
        }
        public void SetInformation(IPopupCommonConfirmationData popupData, Action onConfirmAction, Action onDeclineAction=null)
        {
            PopulateTextData(popupData);
            SetupClickHandlers(onConfirmAction, onDeclineAction);
        }
        private void PopulateTextData(IPopupCommonConfirmationData popupData)
        {
            View.GetElement<IElementLabel>(ElementsViewCommonPopupConfirmation.LabelTitle).SetGameDataText(popupData.Title);
            View.GetElement<IElementLabel>(ElementsViewCommonPopupConfirmation.LabelMessage).SetGameDataText(popupData.Message);
            View.GetElement<IElementLabel>(ElementsViewCommonPopupConfirmation.LabelConfirm).SetGameDataText(popupData.ConfirmButton);
            View.GetElement<IElementLabel>(ElementsViewCommonPopupConfirmation.LabelDeny).SetGameDataText(popupData.DeclineButton);
        }
        private void SetupClickHandlers(Action onConfirmAction, Action onDeclineAction)
        {
            View.GetElement<IElementButton>(ElementsViewCommonPopupConfirmation.ButtonConfirm).Register(
                (uiElement) => 
                {
                    // onConfirmAction must be non-null, because it is invoked unchecked, unlike
                    // the decline action.
                    onConfirmAction.Invoke();
                    Disable();
                }, true);

            View.GetElement<IElementButton>(ElementsViewCommonPopupConfirmation.ButtonDeny).Register((uiElement) =>
                {
                    Declined(onDeclineAction);
                }, true);

            // A tap on the background counts as a decline.
            View.GetElement<IElementButton>(ElementsViewCommonPopupConfirmation.TextureBackground).Register((uiElement) =>
            {
                Declined(onDeclineAction);
            }, true);
        }
        /// <summary>
        /// A null decline action just closes the popup.
        /// </summary>
        private void Declined(Action onDeclineAction)
        {
            if (onDeclineAction != null)
            {
                onDeclineAction.Invoke();
            }
            Disable();
        }
        protected override void OnDisabled()
        {
            base.OnDisabled();

            // Clears the three buttons registered in SetupClickHandlers, so handlers from one
            // SetInformation call are not left for the next one.
            View.GetElement<IElementButton>(ElementsViewCommonPopupConfirmation.ButtonConfirm).Clear();
            View.GetElement<IElementButton>(ElementsViewCommonPopupConfirmation.ButtonDeny).Clear();
            View.GetElement<IElementButton>(ElementsViewCommonPopupConfirmation.TextureBackground).Clear();
        }
    }
}
