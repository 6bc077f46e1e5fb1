/*
 * An event carrying whether the application gained or lost focus.
 */
namespace BranoVex.EventDispatcher.Unity.UnityEventListeners
{
    public struct UnityApplicationFocusEvent : DispatchedEvent
    {
        public bool IsFocused;
    }
}
