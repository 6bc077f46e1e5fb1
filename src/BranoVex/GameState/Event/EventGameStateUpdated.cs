/*
 * Broadcast by ServiceGameState after each state change, carrying both the previous and the new
 * state. IsGameStarted is true only for an OFFLINE to LOBBY change. In that case
 * TimeSinceGameStartup reports Unity's real time since startup; otherwise it returns 0.
 */
using BranoVex.EventDispatcher;
using BranoVex.State;
using UnityEngine;

namespace BranoVex.GameState.Event
{
    public class EventGameStateUpdated : DispatchedEvent
    {
        public BranoVex.State.GameState PreviousGameState;
        public BranoVex.State.GameState GameState;

        public bool IsGameStarted()
        {
            return this.PreviousGameState == BranoVex.State.GameState.OFFLINE && this.GameState == BranoVex.State.GameState.LOBBY;
        }

        public float TimeSinceGameStartup()
        {
            if(IsGameStarted()){
                return UnityEngine.Time.realtimeSinceStartup;
            }
            return 0;
        }
    }
}
