using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupGameInfo.Interface
{
    /// <summary>
    /// The table information popup.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupGameInfo))]
    public interface IControllerPopupGameInfo : IGuiPopupController
    {
    }
}
