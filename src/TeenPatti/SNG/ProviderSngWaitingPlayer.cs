/*
 * Creates seat controllers: each call builds a new ControllerSngWaitingPlayer with the shared GUI
 * and avatar services and binds it to the given subview. ControllerPopupWaitingSng calls it once
 * for each seat.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using TeenPatti.Avatar;

namespace TeenPatti.SNG
{
    [Singleton]
    public class ProviderSngWaitingPlayer : IProviderSngWaitingPlayer
    {
        private readonly IGuiService guiService;
        private readonly IServiceAvatar serviceAvatar;

        [Inject]
        public ProviderSngWaitingPlayer(IGuiService guiService, IServiceAvatar serviceAvatar)
        {
            this.guiService = guiService;
            this.serviceAvatar = serviceAvatar;
        }

        public IControllerSngWaitingPlayer CreateWaitingPlayer(IGuiView guiView)
        {
            var controllerSngWaitingPlayer = new ControllerSngWaitingPlayer(guiService, serviceAvatar);
            // The view is bound before returning because every element getter of the controller
            // reads View.
            controllerSngWaitingPlayer.SetView(guiView);

            return controllerSngWaitingPlayer;
        }
    }
}
