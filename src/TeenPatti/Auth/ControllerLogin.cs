/*
 * Wires the two buttons of the connect view to the Facebook and guest logins of the base login
 * controller.
 */
using System;
using CmnTools.Suice;
using BranoVex.Auth;
using BranoVex.Interface;
using BranoVex.Interface.Common.Login;
using BranoVex.Interface.Element;
using TeenPatti.Interface;
using Teenpatti.Interface.Views;

namespace TeenPatti.Auth
{
    /// <summary>
    /// Login screen with a Facebook button and a guest button.
    /// </summary>
    [Singleton]
    public class ControllerLogin : ControllerCommonLogin
    {
        [Inject]
        public ControllerLogin(IGuiService guiService, IServiceLogin serviceLogin) : base(guiService, serviceLogin)
        {
        }

        protected override void SetupInterface()
        {
            // Pressing the Facebook button calls LoginFacebook and the guest button calls
            // LoginGuest, both inherited.
            View.GetElement<IElementButton>(ElementsViewConnectToFacebook.ElementConnectFB).Register(LoginFacebook);
            View.GetElement<IElementButton>(ElementsViewConnectToFacebook.ElementGuestLogin).Register(LoginGuest);
        }

        public override Enum GetViewName()
        {
            // Ties this controller to the connect view whose elements SetupInterface looks up.
            return SceneNames.ViewConnectToFacebook;
        }
    }
}
