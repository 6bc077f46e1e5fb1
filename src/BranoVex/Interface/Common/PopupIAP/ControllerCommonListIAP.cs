/*
 * Scroll-list controllers for IAP items. The chip and coin lists add no behaviour of their own;
 * they give the popup a separate type for each of its two lists.
 */
using System.Collections.Generic;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Data;
using BranoVex.InAppPurchase;

namespace BranoVex.Interface.Common.PopupIAP
{
    public class ControllerCommonListBuyChip : ControllerCommonListIAP
    {
        public ControllerCommonListBuyChip(IElementScroll scrollManager) : base(scrollManager)
        {
        }
    }

    public class ControllerCommonListBuyCoin : ControllerCommonListIAP
    {
        public ControllerCommonListBuyCoin(IElementScroll scrollManager) : base(scrollManager)
        {
        }
    }

    public class ControllerCommonListIAP : GuiScrollListController<ControllerCommonDynamicIAP>
    {
        public ControllerCommonListIAP(IElementScroll scrollManager) : base(scrollManager)
        {
        }

        /// <summary>
        /// Returns a new array holding each item's bound product in Items order, or an empty array
        /// when the list has no items. The popup diffs against this to avoid spawning duplicates.
        /// </summary>
        public IEnumerable<DataContainer<AppProduct>> GetAppProducts()
        {
            DataContainer<AppProduct>[] ret = new DataContainer<AppProduct>[Items.Count];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = Items[i].AppProduct;
            }
            return ret;
        }
    }
}
