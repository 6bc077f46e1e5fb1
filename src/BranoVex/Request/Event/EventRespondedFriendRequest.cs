/*
 * An event whose readonly IsAccept is never assigned, so it stays false.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Request.Event
{
    public class EventRespondedFriendRequest : DispatchedEvent
    {
        public readonly bool IsAccept;
    }
}
