using BranoVex.EventDispatcher;

namespace BranoVex.Auth.Event
{
    /// <summary>
    /// Carries no data; the server has taken the device's push notification key.
    /// </summary>
    public class EventReceivedPushNotificationPacket : DispatchedEvent
    {
    }
}
