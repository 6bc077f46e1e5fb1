using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupInviteFriends.Interface
{
    /// <summary>
    /// The invite friends popup.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupInviteFriends))]
    public interface IControllerPopupInviteFriends : IGuiPopupController
    {
    }
}
