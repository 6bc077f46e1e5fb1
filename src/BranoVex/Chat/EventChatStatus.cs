using BranoVex.EventDispatcher;

namespace BranoVex.Chat
{
    /// <summary>
    /// Turns table chat on or off.
    /// </summary>
    public class EventChatStatus : DispatchedEvent
    {
        public bool ChatEnabled { get; set; }
    }
}
