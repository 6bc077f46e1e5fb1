/*
 * Element identifiers of the in-app purchase popup: a tab button with chip and coin buttons and
 * scroll lists, a bonus code input, a watch-video button and mapped labels.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupIAP {
		ElementButtonBack,
		ElementButtonBuyChip,
		ElementButtonBuyCoin,
		ElementButtonCancel,
		ElementButtonTint,
		ElementButtonWatchVideo,
		ElementDynamicIAP,
		ElementInputLabelBonusCode,
		ElementScrollBuyChip,
		ElementScrollBuyCoin,
		ElementTabButtonIAP,
		MappedLabelBack,
		MappedLabelBuyCoin,
		MappedLabelGetFreeChips,
		MappedLabelWatchVideo,
	}
}
