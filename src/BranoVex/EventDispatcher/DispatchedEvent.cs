namespace BranoVex.EventDispatcher
{
    /// <summary>
    /// Marks a type that can be broadcast to [EventListener] methods.
    /// </summary>
    public interface DispatchedEvent
    {
    }
}
