/*
 * Dispatched event carrying a DailyRewardInfo, which ServiceDailyReward broadcasts on the global
 * dispatcher after building the reward calendar.
 */
using TeenPatti.Network.Packets;

namespace BranoVex.DailyReward.Event
{
    public class EventReceivedDailyRewardInfo : EventDispatcher.DispatchedEvent
    {
        public readonly DailyRewardInfo DailyRewardInfo;

        public EventReceivedDailyRewardInfo(DailyRewardInfo dailyRewardInfo) {
            this.DailyRewardInfo = dailyRewardInfo;
        }
    }
}
