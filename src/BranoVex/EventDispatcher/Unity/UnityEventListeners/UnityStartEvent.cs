namespace BranoVex.EventDispatcher.Unity.UnityEventListeners
{
    /// <summary>
    /// Posted once, on Unity's Start, after every singleton is built.
    /// </summary>
    public struct UnityStartEvent : DispatchedEvent
    {
    }
}
