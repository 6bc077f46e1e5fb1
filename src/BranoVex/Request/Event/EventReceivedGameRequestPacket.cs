/*
 * A marker event type carrying no data beyond its DispatchedEvent base.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Request.Event
{
    public class EventReceivedGameRequestPacket : DispatchedEvent
    {
    }
}
