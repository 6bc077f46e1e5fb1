/*
 * Marker event with no data; the lobby bottom HUD slides its buttons in when it arrives.
 */
using BranoVex.EventDispatcher;

namespace TeenPatti.Lobby {
    public class EventLobbyShowHuds : DispatchedEvent {
    }
}
