using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.Lobby.Interface
{
    /// <summary>
    /// The requests subview of the lobby's top bar.
    /// </summary>
    [ImplementedBy(typeof(ControllerSubViewLobbyRequest))]
    public interface IControllerSubViewLobbyRequest : IGuiSubViewController
    {
    }
}
