/*
 * An event that carries one integer, Length, which the constructor sets and which cannot change
 * afterwards.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Game.Event
{
    public class EventSendGameRequest : DispatchedEvent
    {
        public readonly int Length;

        public EventSendGameRequest(int length)
        {
            Length = length;
        }
    }
}
