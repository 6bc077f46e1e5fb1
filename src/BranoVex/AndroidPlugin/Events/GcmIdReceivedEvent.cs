using BranoVex.EventDispatcher;

namespace BranoVex.AndroidPlugin.Events
{
    /// <summary>
    /// The push registration id the device got from GCM.
    /// </summary>
    public class GcmIdReceivedEvent : DispatchedEvent
    {
        public readonly string GcmId;

        public GcmIdReceivedEvent(string gcmId)
        {
            GcmId = gcmId;
        }
    }
}
