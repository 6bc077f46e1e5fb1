/*
 * Immutable bundle that ServiceDailyReward broadcasts before opening the daily reward popup. It
 * holds the chips granted, the consecutive-login streak, the tier the streak reaches next and the
 * full tier calendar.
 */
namespace BranoVex.DailyReward.Event
{
    public class DailyRewardInfo
    {
        public readonly long ChipsRewarded;
        public readonly int ConsecutiveLoginDays;
        public readonly CalendarDayReward NextCalendarReward;
        /// <summary>
        /// Keeps the array reference passed in; readonly stops reassignment but not changes to its
        /// elements.
        /// </summary>
        public readonly CalendarDayReward[] CalendarDayRewards;

        public DailyRewardInfo(long chipsRewarded, int consecutiveLoginDays, CalendarDayReward nextCalendarReward, CalendarDayReward[] calendarDayRewards) {
            ChipsRewarded = chipsRewarded;
            ConsecutiveLoginDays = consecutiveLoginDays;
            NextCalendarReward = nextCalendarReward;
            CalendarDayRewards = calendarDayRewards;
        }
    }
}
