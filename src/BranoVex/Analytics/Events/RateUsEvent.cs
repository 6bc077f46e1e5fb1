using BranoVex.EventDispatcher;

namespace BranoVex.Analytics.Events
{
    /// <summary>
    /// The player's answer to the rate-us popup: rate now, or later; PopupCount counts the showings.
    /// </summary>
    public class RateUsEvent : DispatchedEvent
    {
        public readonly bool DidRateUsNow;
        public readonly int PopupCount;

        public RateUsEvent(bool didRateUsNow, int popupCount)
        {
            DidRateUsNow = didRateUsNow;
            PopupCount = popupCount;
        }
    }
}
