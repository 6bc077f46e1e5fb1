/*
 * Immutable value for one login-calendar reward tier: its index, the inclusive day range it covers
 * and its reward amount.
 */
namespace BranoVex.DailyReward
{
    public struct CalendarDayReward
    {
        public readonly int CalendarIndex;
        public readonly int FirstDay;
        public readonly int LastDay;
        public readonly int Reward;

        public CalendarDayReward(int calendarIndex, int firstDay, int lastDay, int reward) {
            CalendarIndex = calendarIndex;
            FirstDay = firstDay;
            LastDay = lastDay;
            Reward = reward;
        }

        /// <summary>
        /// Gives "3" when the range is a single day, and "4-6" when FirstDay is 4 and LastDay is 6.
        /// </summary>
        public string GetDaysToDisplay() {
            if (FirstDay == LastDay) {
                return FirstDay.ToString();
            }

            return FirstDay + "-" + LastDay;
        }
    }
}
