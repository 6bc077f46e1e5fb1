/*
 * Field-less event type; only its dispatch carries meaning to listeners.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Network.Event
{
    public class EventDisconnectedFromServer : DispatchedEvent
    {
        public EventDisconnectedFromServer()
        {
        }
    }
}
