/*
 * Element identifiers of the out-of-chips popup, which has a TwoButtons and a ThreeButtons group.
 * By name, elements with the _2 suffix go with the two-button group and those with _3 with the
 * three-button group; only the _3 set has watch-video elements.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupOutOfChips {
		ButtonBuyNow_2,
		ButtonBuyNow_3,
		ButtonClose,
		ButtonQuickBuy_2,
		ButtonQuickBuy_3,
		ButtonWatchVideo_3,
		ElementBackground,
		IconChips_2,
		IconChips_3,
		LabelBuyNow_2,
		LabelBuyNow_3,
		LabelChipsAmount_2,
		LabelChipsAmount_3,
		LabelMessage,
		LabelPrice_2,
		LabelPrice_3,
		LabelTitle,
		LabelWatchVideo_3,
		Line,
		TextureBackground,
		ThreeButtons,
		TwoButtons,
	}
}
