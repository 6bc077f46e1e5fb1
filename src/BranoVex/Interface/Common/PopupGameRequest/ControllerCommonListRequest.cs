/*
 * Scroll list whose items are request row controllers; it only binds the list to the given scroll
 * element.
 */
using BranoVex.Interface.Element;

namespace BranoVex.Interface.Common.PopupGameRequest
{
    public class ControllerCommonListRequest : GuiScrollListController<ControllerCommonDynamicRequest>
    {
        public ControllerCommonListRequest(IElementScroll scrollManager) : base(scrollManager)
        {
        }
    }
}
