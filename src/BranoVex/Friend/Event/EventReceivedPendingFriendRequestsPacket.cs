/*
 * A dispatched event type with no payload; subscribers tell it apart by type alone.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event
{
    public class EventReceivedPendingFriendRequestsPacket : DispatchedEvent
    {
    }
}
