using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.GameTable.Dealer
{
    /// <summary>
    /// The dealer tip popup.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupDealerTip))]
    public interface IControllerPopupDealerTip : IGuiPopupController
    {
    }
}
