using BranoVex.EventDispatcher;

namespace BranoVex.Auth.Event
{
    /// <summary>
    /// Broadcast by ServiceAuth after every auth response, successful or not.
    /// </summary>
    public class EventAuthResponse : DispatchedEvent
    {
        public AuthResponse Response;
    }
}
