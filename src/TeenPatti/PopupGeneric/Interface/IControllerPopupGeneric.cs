using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupGeneric.Interface
{
    /// <summary>
    /// The game's server-driven popup.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupGeneric))]
    public interface IControllerPopupGeneric : BranoVex.Interface.Common.PopupGeneric.ICommonControllerPopupGeneric
    {
    }
}
