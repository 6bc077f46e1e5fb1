using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupMessage.Interface
{
    /// <summary>
    /// The game's message popup.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupMessage))]
    public interface IControllerPopupMessage : IGuiPopupController
    {
    }
}
