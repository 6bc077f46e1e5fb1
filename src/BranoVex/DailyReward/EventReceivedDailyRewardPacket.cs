/*
 * Dispatched event carrying raw daily reward packet data: per-day bonus configs, the login streak
 * and the chips awarded. Unlike DailyRewardInfo, the day configs are not grouped into calendar
 * tiers.
 */
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;

namespace BranoVex.DailyReward
{
    public class EventReceivedDailyRewardPacket : EventDispatcher.DispatchedEvent
    {
        public readonly DayConfigPacketData[] DaysBonus;
        public readonly int ConsecutiveLoginDays;
        public readonly long RewardChipsAmount;
        
        public EventReceivedDailyRewardPacket(DayConfigPacketData[] daysBonus, int consecutiveLoginDays, long rewardChipsAmount)
        {
            this.DaysBonus = daysBonus;
            this.ConsecutiveLoginDays = consecutiveLoginDays;
            this.RewardChipsAmount = rewardChipsAmount;
        }
    }
}
