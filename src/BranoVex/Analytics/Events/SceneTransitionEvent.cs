using BranoVex.EventDispatcher;

namespace BranoVex.Analytics.Events
{
    /// <summary>
    /// Broadcast when a view starts loading: the scene it leaves and the view it goes to.
    /// </summary>
    public class SceneTransitionEvent : DispatchedEvent
    {
        public SceneTransitionEvent(string fromScene, string toScene)
        {
            FromScene = fromScene;
            ToScene = toScene;
        }

        public string FromScene { get; private set; }
        public string ToScene { get; private set; }
    }
}
