/*
 * Names the edit-avatar popup elements, including three avatar subviews and navigation buttons.
 */
namespace BranoVex.Interface.Common.PopupEditAvatar
{
    public enum ElementsEditAvatar
    {
        SubViewAvatar0, SubViewAvatar1, SubViewAvatar2, TextureBackground, ButtonLeft, ButtonRight, ButtonClose, ButtonSelect, ButtonPurchase
    }
}
