/*
 * Controller contract for the out-of-chips popup, whose one method takes the minimum bet to update
 * the in-app purchase package shown.
 */
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using CmnTools.Suice;

using TeenPatti.PopupOutOfChips.Interface;


namespace BranoVex.Interface.Common.PopupOutOfChips {
    [ImplementedBy (typeof (ControllerPopupOutOfChips))]
    public interface ICommonControllerPopupOutOfChips {
        void UpdateIAPPackage(long minBet);
    }
}
