/*
 * Supplies the concrete reward controllers for one calendar day. The enabled and disabled groups
 * each wrap one sub-view of this day's view in a ControllerCalendarDayReward that uses the same
 * GUI service.
 */
using BranoVex.Interface;
using BranoVex.Interface.Basic;
using BranoVex.Unity.Core;
using Teenpatti.Interface.Views;
using BranoVex.Interface.Common.DailyReward;
using UnityEngine;

namespace TeenPatti.DailyBonus
{
    public class ControllerCalendarDay : ControllerCommonCalendarDay
    {
        #region Construct
        public ControllerCalendarDay(IGuiService guiService, IGuiView guiView)
            : base(guiService, guiView)
        {
        }
        #endregion
        #region Core
        protected override ControllerCommonCalendarDayReward EnableGroup
        {
            get
            {
                // Each read builds a new controller around the DynamicDayEnabled sub-view, so
                // reading this twice gives two separate instances over the same sub-view.
                return CreateCalendarDay(View.
                    GetSubView(ElementsGroupBonusDay.DynamicDayEnabled));
            }
        }
        protected override ControllerCommonCalendarDayReward DisabledGroup
        {
            get
            {
                // Mirrors EnableGroup but wraps the DynamicDayDisabled sub-view.
                return CreateCalendarDay(View.
                    GetSubView(ElementsGroupBonusDay.DynamicDayDisabled));
            }
        }
        #endregion
        #region Implement
        private ControllerCommonCalendarDayReward CreateCalendarDay(IGuiView view)
        {
            // Passes on the inherited GuiService so both groups use the service given to this
            // day's constructor.
            return new ControllerCalendarDayReward(GuiService, view);
        }
        #endregion
    }
}
