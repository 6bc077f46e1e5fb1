using BranoVex.EventDispatcher;

namespace BranoVex.Chat
{
    /// <summary>
    /// A chat message said at the table.
    /// </summary>
    public class EventChatMessage : DispatchedEvent
    {
        public IChatMessage Message { get; set; }
    }
}
