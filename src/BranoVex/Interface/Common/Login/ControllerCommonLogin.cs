/*
 * Abstract base for login screens: it forwards Facebook and guest login requests to the injected
 * IServiceLogin, and asks to leave the game when the back button is pressed.
 */
using BranoVex.Auth;
using BranoVex.Interface.BackManager;
using BranoVex.Interface.Common.Util;

namespace BranoVex.Interface.Common.Login
{
    public abstract class ControllerCommonLogin : GuiViewController, IBackButtonHandler
    {
        private readonly IServiceLogin serviceLogin;

        public ControllerCommonLogin(IGuiService guiService, IServiceLogin serviceLogin) : base(guiService)
        {
            this.serviceLogin = serviceLogin;
        }

        /// <summary>
        /// Takes the pressed element so it matches a button callback; the element is not read.
        /// </summary>
        protected void LoginFacebook(IGuiElement element)
        {
            serviceLogin.LoginFacebook();
        }

        protected void LoginGuest(IGuiElement element)
        {
            serviceLogin.LoginGuest();
        }

        public void OnBackButtonPressed()
        {
            // On the login screen, back offers to leave the game instead of going to an earlier
            // view.
            this.GuiService.ShowLeaveGameConfirmationPopup();
        }
    }
}
