/*
 * Holds the abstract lobby controller, which answers the back button with the leave-game
 * confirmation popup. It also holds a pooled lobby item controller, which passes its GUI service
 * and view to GuiPoolItemController.
 */
using CmnTools.Utils.Pooling;
using BranoVex.Interface.BackManager;
using BranoVex.Interface.Common.Util;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.Util.TaskManager;

namespace BranoVex.Interface.Common.Lobby
{
    public abstract class ControllerCommonLobby : GuiViewController, IBackButtonHandler
    {
        public ControllerCommonLobby(IGuiService guiService) : base(guiService)
        {
        }

        public void OnBackButtonPressed()
        {
            // Handles the back button through IBackButtonHandler, the interface ServiceBackButton
            // dispatches to.
            this.GuiService.ShowLeaveGameConfirmationPopup();
        }
    }

    public class ControllerDynamicLobby: GuiPoolItemController
    {
        public ControllerDynamicLobby(IGuiService guiService, IUnityTaskManager taskManager, IGuiView guiView) : base(guiService, guiView)
        {
        }
    }
}
