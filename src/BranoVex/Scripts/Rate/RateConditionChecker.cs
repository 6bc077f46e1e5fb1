/*
 * Answers whether to show the rate popup; this base version returns true, and subclasses can
 * override it.
 */
namespace BranoVex.Scripts.Rate {
    public class RateConditionChecker
    {
        public virtual bool ShouldShowRatePopup() {
            return true;
        }
    }
}
