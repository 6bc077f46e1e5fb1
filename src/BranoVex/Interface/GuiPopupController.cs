/*
 * Base controller for popups. Initialize marks the interface layer as the popup layer and
 * registers the popup with the gui service, and both the back button and the cancel handler
 * disable it. The two helpers tie this popup to another view type: they close it when that view is
 * disabled or open it when that view is enabled.
 */
using CmnTools.Suice;
using BranoVex.Interface.BackManager;

namespace BranoVex.Interface
{
    public abstract class GuiPopupController : GuiViewController, IBackButtonHandler, IGuiPopupController {
        protected GuiPopupController(IGuiService guiService) : base(guiService) {}

        #region GuiViewController Implementation

        public override void Initialize() {
            InterfaceLayerData.Data = InterfaceLayer.PopupInterface;
            GuiService.RegisterPopup(this);
        }
        #endregion GuiViewController Implementation

        protected void DisableWhenViewIsDisabled<T> (bool isOnce) where T : GuiViewController {
            // The Enabled check keeps an already closed popup from being disabled again.
            GuiService.RegisterViewOnDisabledEvent<T>(() => { if(Enabled) Disable();}, isOnce);
        }

        protected void EnableWhenViewIsEnabled<T> (bool isOnce) where T : GuiViewController {
            GuiService.RegisterViewOnEnabledEvent<T> (() => { if(!Enabled) Enable(); }, isOnce);
        }

        protected virtual void OnClickCancel(IGuiElement element) {
            Disable();
        }

        #region IBackButtonHandler Implementation

        public void OnBackButtonPressed() {
            Disable();
        }
        #endregion IBackButtonHandler Implementation
    }
}
