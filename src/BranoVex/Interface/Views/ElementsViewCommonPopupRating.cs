/*
 * Element identifiers of the rating popup: cancel, later, love-now and tint buttons.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupRating {
		ElementButtonCancel,
		ElementButtonLater,
		ElementButtonLoveNow,
		ElementButtonTint,
	}
}
