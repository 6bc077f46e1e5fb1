/*
 * Supplies the shared message-popup controller for this game, adding only the view it shows; the
 * dependency container keeps one instance, and all other behaviour comes from the base class.
 */
namespace TeenPatti.PopupMessage.Interface
{
    using CmnTools.Suice;
    using BranoVex.Interface;
    using BranoVex.Interface.Common.PopupConfirmation;
    using System;
    using TeenPatti.Interface;

    [Singleton]
    public class ControllerPopupMessage : ControllerCommonPopupMessage, IControllerPopupMessage
    {

        [Inject]
        public ControllerPopupMessage(IGuiService guiService)
            : base(guiService)
        {
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupMessage;
        }
    }
}
