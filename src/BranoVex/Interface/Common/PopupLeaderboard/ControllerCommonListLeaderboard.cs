/*
 * A scroll list of leaderboard entry controllers, built on the given scroll element, that adds
 * nothing to the base list.
 */
using BranoVex.Interface.Element;

namespace BranoVex.Interface.Common.PopupLeaderboard
{
    public class ControllerCommonListLeaderboard : GuiScrollListController<ControllerCommonDynamicLeaderboard>
    {
        public ControllerCommonListLeaderboard(IElementScroll scrollManager)
            : base(scrollManager)
        {
        }
    }
}
