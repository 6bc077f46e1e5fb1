/*
 * Supplies the base Facebook connect popup with the buttons and bonus label of this game's connect
 * popup view. Each property looks its element up in View on every read, so none of them is cached.
 */
using System;
using CmnTools.Suice;
using BranoVex.Auth;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupFacebookConnect;
using BranoVex.Interface.Element;
using TeenPatti.Interface;
using Teenpatti.Interface.Views;

namespace TeenPatti.Auth
{
    /// <summary>
    /// The Facebook connect prompt on this game's connect popup view.
    /// </summary>
    [Singleton]
    public class ControllerPopupFacebookConnect : ControllerCommonPopupFacebookConnect
    {
        [Inject]
        public ControllerPopupFacebookConnect(IGuiService guiService, IServiceLogin serviceLogin) : base(guiService, serviceLogin)
        {
        }

        protected override IElementButton ButtonFBConnect
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupConnectToFB.ElementConnectFB); }
        }

        protected override IElementButton ButtonCancel
        {
            // The base class's cancel button is the view's close button.
            get { return View.GetElement<IElementButton>(ElementsViewPopupConnectToFB.ButtonClose); }
        }

        protected override IElementButton ButtonTint
        {
            // The background tint is fetched as a button element, not as a plain element.
            get { return View.GetElement<IElementButton>(ElementsViewPopupConnectToFB.ElementBackgroundTint); }
        }

        protected override IElementLabel LabelFBBonus
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupConnectToFB.ElementFBConnectPrize); }
        }

        public override Enum GetViewName()
        {
            // Names the view whose elements the properties above read.
            return SceneNames.ViewPopupConnectToFB;
        }
    }
}
