/*
 * Base single-message popup that registers with GuiService when initialized. Close, confirm and
 * background all route to OnClickCancel, and they are registered once in SetupInterface.
 * SetInformation fills the labels and switches between a closable message and a blocking one that
 * shows only a loading sprite.
 */
using System;
using BranoVex.Interface.Element;
using BranoVex.Interface.Layer;
using BranoVex.Interface.Views;

namespace BranoVex.Interface.Common.PopupConfirmation
{
    public abstract class ControllerCommonPopupMessage : GuiPopupController
    {
        protected ControllerCommonPopupMessage(IGuiService guiService)
            : base(guiService)
        {
        }
        public override void Initialize()
        {
            base.Initialize();
            GuiService.RegisterCommonMessagePopup(this);
        }

        protected override void SetupInterface()
        {
            // Unlike the confirmation popup, these handlers are set once and do not change per
            // message.
            View.GetElement<IElementButton>(ElementsViewCommonPopupMessage.ButtonClose).Register(OnClickCancel, false);
            View.GetElement<IElementButton>(ElementsViewCommonPopupMessage.ButtonConfirm).Register(OnClickCancel, false);
            View.GetElement<IElementButton>(ElementsViewCommonPopupMessage.TextureBackground).Register(OnClickCancel, false);
        }

        public void SetInformation(IPopupCommonMessageData popupData)
        {
            PopulateTextData(popupData);
            SetupCloseableState(popupData.IsClosable);
        }

        private void PopulateTextData(IPopupCommonMessageData popupData)
        {
            View.GetElement<IElementLabel>(ElementsViewCommonPopupMessage.LabelTitle).SetGameDataText(popupData.Title);
            View.GetElement<IElementLabel>(ElementsViewCommonPopupMessage.LabelMessage).SetGameDataText(popupData.Message);

            // The confirm label is filled only when closable, since the confirm button is hidden
            // otherwise.
            if (popupData.IsClosable) 
                View.GetElement<IElementLabel>(ElementsViewCommonPopupMessage.LabelConfirm).SetGameDataText(popupData.ConfirmButton);
        }
        /// <summary>
        /// When not closable, the background tap is disabled, both buttons are hidden and the
        /// loading sprite shows, so nothing here closes the popup.
        /// </summary>
        private void SetupCloseableState(Boolean closable)
        {
            View.GetElement<IElementButton>(ElementsViewCommonPopupMessage.TextureBackground).SetEnabled(closable);
            View.GetElement<IElementButton>(ElementsViewCommonPopupMessage.ButtonConfirm).SetActive(closable);
            View.GetElement<IElementButton>(ElementsViewCommonPopupMessage.ButtonClose).SetActive(closable);
            View.GetElement<IElementSprite>(ElementsViewCommonPopupMessage.SpriteLoading).SetActive(!closable);
        }
    }
}
