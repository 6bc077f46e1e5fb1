namespace BranoVex.EventDispatcher.Unity.UnityEventListeners
{
    /// <summary>
    /// Posted on every Unity FixedUpdate.
    /// </summary>
    public struct UnityFixedUpdateEvent : DispatchedEvent
    {
    }
}
