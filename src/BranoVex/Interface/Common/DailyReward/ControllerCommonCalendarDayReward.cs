/*
 * Displays one day's reward as two labels, a day text and the reward with a plus sign. Setting the
 * reward refreshes both labels at once.
 */
namespace BranoVex.Interface.Common.DailyReward
{
    using BranoVex.Interface.Element;
    using BranoVex.DailyReward;

    public abstract class ControllerCommonCalendarDayReward : GuiPoolItemController
    {
        protected abstract IElementLabel DayLabel { get; }
        protected abstract IElementLabel RewardLabel { get; }

        public CalendarDayReward CalendarDayReward { get; private set; }

        protected ControllerCommonCalendarDayReward(IGuiService guiService, IGuiView guiView) : base(guiService, guiView)
        {
        }

        internal void SetCalendarDayReward(CalendarDayReward calendarDayReward)
        {
            CalendarDayReward = calendarDayReward;
            // UpdateView reads the property, so it must follow the assignment.
            UpdateView();
        }

        private void UpdateView()
        {
            DayLabel.SetText(CalendarDayReward.GetDaysToDisplay());
            // A Reward of 50 shows as "+50".
            RewardLabel.SetText("+" + CalendarDayReward.Reward);
        }
    }
}
