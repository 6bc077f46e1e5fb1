/*
 * Element identifiers of the three-hands-in-a-row popup: share, cancel and tint buttons, a chip
 * label and mapped labels.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupThreeHandsInARow {
		ElementButtonCancel,
		ElementButtonShare,
		ElementButtonTint,
		ElementLabelChip,
		MappedLabelChipsWon,
		MappedLabelGreat,
		MappedLabelReward,
		MappedLabelShare,
		MappedLabelThreeHands,
	}
}
