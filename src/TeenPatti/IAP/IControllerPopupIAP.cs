using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.IAP
{
    /// <summary>
    /// The store popup, also opened by this interface.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupIAP))]
    public interface IControllerPopupIAP : IGuiPopupController
    {
    }
}
