using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupSettings
{
    /// <summary>
    /// The settings popup.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupSettings))]
    public interface IControllerPopupSettings : IGuiPopupController
    {
    }
}
