/*
 * Holds one calendar day's reward and hands it to two reward views supplied by subclasses, one
 * styled enabled and one disabled. EnableCalendar then shows exactly one of them.
 */
namespace BranoVex.Interface.Common.DailyReward
{
    using BranoVex.DailyReward;

    public abstract class ControllerCommonCalendarDay : GuiPoolItemController
    {
        protected abstract ControllerCommonCalendarDayReward EnableGroup { get; }
        protected abstract ControllerCommonCalendarDayReward DisabledGroup { get; }

        public CalendarDayReward CalendarDayReward { get; private set; }

        protected ControllerCommonCalendarDay(IGuiService guiService, IGuiView guiView) : base(guiService, guiView)
        {
        }

        internal void SetCalendarDayReward(CalendarDayReward calendarDayReward)
        {
            CalendarDayReward = calendarDayReward;

            // Both groups get the same reward, so toggling later needs no reload.
            EnableGroup.SetCalendarDayReward(calendarDayReward);
            DisabledGroup.SetCalendarDayReward(calendarDayReward);
        }

        public void EnableCalendar(bool active)
        {
            bool isEnabled = true;
            // Comparing with true equals active itself; true shows EnableGroup and hides
            // DisabledGroup, false the reverse.
            EnableGroup.SetActive(active == isEnabled);
            DisabledGroup.SetActive(!active);
        }
    }
}
