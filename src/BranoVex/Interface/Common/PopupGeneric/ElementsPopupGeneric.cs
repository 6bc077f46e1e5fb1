/*
 * Names the parts of the generic popup.
 */
namespace BranoVex.Interface.Common.PopupGeneric
{
    public enum ElementsPopupGeneric
    {
        TextureBackground, BackgroundImage, ButtonClose, LabelConfirm, ButtonConfirm
    }
}
