using BranoVex.EventDispatcher;

namespace BranoVex.Auth.Event
{
    /// <summary>
    /// The server's answer to an auth request, passed on from the auth protocol.
    /// </summary>
    public class EventReceivedAuthResponsePacket : DispatchedEvent
    {
        public readonly AuthResponse AuthResponse;

        public EventReceivedAuthResponsePacket(AuthResponse authResponse)
        {
            AuthResponse = authResponse;
        }
    }
}
