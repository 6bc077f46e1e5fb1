/*
 * Element identifiers of the come-back bonus popup: a tint button and its label.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupComeBackBonus {
		ElementButtonTint,
		MappedLabelComeBackBonus,
	}
}
