using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.Lobby.Interface
{
    /// <summary>
    /// The lobby's table variation subview, toggled by the menu.
    /// </summary>
    [ImplementedBy(typeof(ControllerSubViewLobbyVariation))]
    public interface IControllerSubViewLobbyVariation : IGuiSubViewController
    {
    }
}
