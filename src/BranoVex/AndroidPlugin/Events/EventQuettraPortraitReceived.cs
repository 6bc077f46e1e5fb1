using BranoVex.EventDispatcher;

namespace BranoVex.AndroidPlugin.Events
{
    /// <summary>
    /// The player's Quettra portrait as JSON text.
    /// </summary>
    public class EventQuettraPortraitReceived : DispatchedEvent
    {
        public readonly string Portrait;

        public EventQuettraPortraitReceived(string portrait)
        {
            Portrait = portrait;
        }
    }
}
