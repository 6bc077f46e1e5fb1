using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupLeaderboard.Interface
{
    /// <summary>
    /// The leaderboard popup.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupLeaderboard))]
    public interface IControllerPopupLeaderboard : IGuiPopupController
    {
    }
}
