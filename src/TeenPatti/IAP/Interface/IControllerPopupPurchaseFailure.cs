using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.IAP.Interface
{
    /// <summary>
    /// Shown when a purchase fails.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupPurchaseFailure))]
    public interface IControllerPopupPurchaseFailure : IGuiPopupController
    {
    }
}
