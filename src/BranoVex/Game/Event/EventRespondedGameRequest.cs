using BranoVex.EventDispatcher;

namespace BranoVex.Game.Event
{
    /// <summary>
    /// IsAccept is readonly and has no constructor, so it is always false here.
    /// </summary>
    public class EventRespondedGameRequest : DispatchedEvent
    {
        public readonly bool IsAccept;
    }
}
