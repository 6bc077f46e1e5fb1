/*
 * A marker event with no fields, built on DispatchedEvent and identified only by type.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Game.Event
{
    public class EventPendingGameRequests : DispatchedEvent
    {
    }
}
