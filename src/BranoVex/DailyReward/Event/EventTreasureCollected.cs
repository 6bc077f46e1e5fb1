/*
 * Dispatched event carrying the number of chips granted for a collected treasure.
 */
namespace BranoVex.DailyReward.Event
{
    public class EventTreasureCollected : EventDispatcher.DispatchedEvent
    {
        public readonly int ChipsReward;

        public EventTreasureCollected(int chipsReward) {
            this.ChipsReward = chipsReward;
        }
    }
}
