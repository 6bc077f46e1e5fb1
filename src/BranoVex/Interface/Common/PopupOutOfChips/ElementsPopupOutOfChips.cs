/*
 * Element identifiers of the out-of-chips popup: quick-buy and buy-now buttons, chips amount and
 * price labels, background and close button.
 */
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;


namespace BranoVex.Interface.Common.PopupOutOfChips {
    public enum ElementsPopupOutOfChips {
        ButtonQuickBuy,
        ButtonBuyNow,
        LabelChipsAmount,
        LabelPrice,
        TextureBackground,
        ButtonClose,
    }
}
