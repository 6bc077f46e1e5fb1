using BranoVex.EventDispatcher;

namespace BranoVex.Auth.Event
{
    /// <summary>
    /// Carries no data; broadcast when the player logs out, before the connection drops.
    /// </summary>
    public class EventLoggedOut : DispatchedEvent
    {
    }
}
