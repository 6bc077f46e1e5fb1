/*
 * Element identifiers of the big-win popup: cancel, share and tint buttons, a chip label and
 * mapped text labels.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupBigWin {
		ElementButtonCancel,
		ElementButtonShare,
		ElementButtonTint,
		ElementLabelChip,
		MappedLabelBigWinner,
		MappedLabelChipsWon,
		MappedLabelCongrats,
		MappedLabelReward,
		MappedLabelShare,
	}
}
