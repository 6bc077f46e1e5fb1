/*
 * Request to join a game, giving the game type and whether the table has no limit; the lobby
 * menu's play tiles broadcast it.
 */
using BranoVex.EventDispatcher;
using TeenPatti.Game;

namespace TeenPatti.Lobby.Events {
    public class EventLobbyRequestJoinGame : DispatchedEvent {
        public TeenPattiGameType GameType { get; set; }
        public bool NoLimitTable { get; set; }
    }
}
