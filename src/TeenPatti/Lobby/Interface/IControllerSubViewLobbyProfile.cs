using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.Lobby.Interface
{
    /// <summary>
    /// The profile subview of the lobby's bottom bar.
    /// </summary>
    [ImplementedBy(typeof(ControllerSubViewLobbyProfile))]
    public interface IControllerSubViewLobbyProfile : IGuiSubViewController
    {
    }
}
