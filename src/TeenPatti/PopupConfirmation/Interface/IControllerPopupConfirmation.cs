using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupConfirmation.Interface
{
    /// <summary>
    /// The game's yes/no popup.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupConfirmation))]
    public interface IControllerPopupConfirmation : IGuiPopupController
    {
    }
}
