using BranoVex.EventDispatcher;

namespace BranoVex.Chat
{
    /// <summary>
    /// A chat line for the table and the chat window.
    /// </summary>
    public class EventChatMessage : DispatchedEvent
    {
        public IChatMessage Message { get; set; }
    }
}
