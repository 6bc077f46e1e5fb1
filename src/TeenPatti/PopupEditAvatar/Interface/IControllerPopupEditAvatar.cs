using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupEditAvatar.Interface
{
    /// <summary>
    /// The game's avatar picker.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupEditAvatar))]
    public interface IControllerPopupEditAvatar : BranoVex.Interface.Common.PopupEditAvatar.ICommonControllerPopupEditAvatar
    {
    }
}
