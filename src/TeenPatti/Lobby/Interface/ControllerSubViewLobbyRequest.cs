/*
 * Sub-view controller for the requests area of the lobby top HUD. It registers no element handlers
 * and only supplies the view name under which the GUI service finds it.
 */
using System;
using CmnTools.Suice;
using BranoVex.Interface;
using TeenPatti.Interface.Views;

namespace TeenPatti.Lobby.Interface {
    [Singleton]
    public class ControllerSubViewLobbyRequest : GuiSubViewController<ControllerSubViewLobbyTopHud, IControllerSubViewLobbyRequest>, IControllerSubViewLobbyRequest {
        [Inject]
        public ControllerSubViewLobbyRequest(IGuiService guiService) : base(guiService) {
        }

        protected override void SetupInterface() {
        }

        public override Enum GetViewName() {
            return ElementsLobbyTopHud.SubViewRequests;
        }
    }
}
