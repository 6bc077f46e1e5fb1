namespace BranoVex.EventDispatcher.Unity.UnityEventListeners
{
    /// <summary>
    /// Posted every frame, on Unity's Update.
    /// </summary>
    public struct UnityUpdateEvent : DispatchedEvent
    {
    }
}
