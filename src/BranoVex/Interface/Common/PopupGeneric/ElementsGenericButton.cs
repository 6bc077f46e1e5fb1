/*
 * Names the parts of a generic popup button.
 */
namespace BranoVex.Interface.Common.PopupGeneric
{
    public enum ElementsGenericButton
    {
        ElementButtonPopupGeneric,
        ElementLabelPopupGeneric,
        ButtonSprite
    }
}
