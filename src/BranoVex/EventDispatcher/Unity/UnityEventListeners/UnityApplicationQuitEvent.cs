namespace BranoVex.EventDispatcher.Unity.UnityEventListeners
{
    /// <summary>
    /// Posted when the app quits.
    /// </summary>
    public struct UnityApplicationQuitEvent : DispatchedEvent
    {
    }
}
