/*
 * Element identifiers of the level-up popup: share, cancel and tint buttons, labels for max bet,
 * chips and level, and mapped labels.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupLevelUp {
		ElementButtonCancel,
		ElementButtonShare,
		ElementButtonTint,
		ElementLabelMaxBet,
		ElementLabelChips,
		ElementLabelLevel,
		MappedLabelLevelUp,
		MappedLabelReward,
		MappedLabelShare,
	}
}
