/*
 * Carries the rewarded amount and product type of a validated purchase.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Purchase
{public class EventPurchaseSuccessfull : DispatchedEvent
    {
        public long Amount;
        public ProductType Type;
    }
}
