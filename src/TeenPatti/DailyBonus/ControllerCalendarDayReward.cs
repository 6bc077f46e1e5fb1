/*
 * Gives a calendar day's reward controller its two labels by looking them up in the wrapped view:
 * the day label from ElementBodyDays and the reward label from ElementPrize.
 */
using BranoVex.Interface;
using BranoVex.Interface.Common.DailyReward;
using BranoVex.Interface.Element;
using Teenpatti.Interface.Views;

namespace TeenPatti.DailyBonus
{
    public class ControllerCalendarDayReward : ControllerCommonCalendarDayReward
    {
        #region Construct
        public ControllerCalendarDayReward(IGuiService guiService, IGuiView guiView)
            : base(guiService, guiView)
        {
        }
        #endregion
        #region Core
        protected override IElementLabel DayLabel
        {
            get
            {
                // The element is looked up again on each read instead of being stored in a field.
                return View.GetElement<IElementLabel>(ElementsGroupDailyBonusDay.ElementBodyDays);
            }
        }
        protected override IElementLabel RewardLabel
        {
            get
            {
                return View.GetElement<IElementLabel>(ElementsGroupDailyBonusDay.ElementPrize);
            }
        }
        #endregion
    }
}
