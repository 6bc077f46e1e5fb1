using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.Lobby.Interface
{
    /// <summary>
    /// The lobby's menu subview.
    /// </summary>
    [ImplementedBy(typeof(ControllerSubViewLobbyMenu))]
    public interface IControllerSubViewLobbyMenu : IGuiSubViewController
    {
    }
}
