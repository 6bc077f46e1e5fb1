/*
 * Carries a state change from the server; ServiceGameState stores NewState and rebroadcasts it as
 * EventGameStateUpdated.
 */
using BranoVex.EventDispatcher;
using BranoVex.State;

namespace BranoVex.GameState.Event
{
    public class EventReceivedGameStateUpdatedPacket : DispatchedEvent
    {
        public readonly BranoVex.State.GameState NewState;

        public EventReceivedGameStateUpdatedPacket(BranoVex.State.GameState newState) {
			NewState = newState;
		}
    }
}
