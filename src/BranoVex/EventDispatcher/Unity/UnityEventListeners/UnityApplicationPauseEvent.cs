/*
 * An event carrying whether the application was paused or resumed.
 */
namespace BranoVex.EventDispatcher.Unity.UnityEventListeners
{
    public struct UnityApplicationPauseEvent : DispatchedEvent
    {
        public bool IsPaused;
    }
}
