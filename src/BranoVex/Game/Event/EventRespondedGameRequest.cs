using BranoVex.EventDispatcher;

namespace BranoVex.Game.Event
{
    /// <summary>
    /// IsAccept is readonly and is false unless it is given to the constructor.
    /// </summary>
    public class EventRespondedGameRequest : DispatchedEvent
    {
        public readonly bool IsAccept;

        public EventRespondedGameRequest()
        {
        }

        public EventRespondedGameRequest(bool isAccept)
        {
            IsAccept = isAccept;
        }
    }
}
