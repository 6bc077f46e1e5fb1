namespace BranoVex.EventDispatcher
{
    /// <summary>
    /// Implement this interface to listen to global dispatched events
    /// </summary>
    public interface IGlobalEventDispatcher
    {
        /// <summary>
        /// Sends the event to every listener added through AddListener.
        /// </summary>
        void BroadcastEvent(DispatchedEvent ev);
        /// <summary>
        /// Takes any object as a listener, so remove it when its owner goes away.
        /// </summary>
        void AddListener(object listener);
        void RemoveListener(object listener);
    }
}
