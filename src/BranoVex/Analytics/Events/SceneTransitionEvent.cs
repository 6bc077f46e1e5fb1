using BranoVex.EventDispatcher;

namespace BranoVex.Analytics.Events
{
    /// <summary>
    /// The player moved from one screen to another.
    /// </summary>
    public class SceneTransitionEvent : DispatchedEvent
    {
        public readonly string FromScreenName;
        public readonly string ToScreenName;

        public SceneTransitionEvent(string fromScreenName, string toScreenName)
        {
            FromScreenName = fromScreenName;
            ToScreenName = toScreenName;
        }
    }
}
