/*
 * Element identifiers of the Facebook connect popup: connect, cancel and tint buttons, free-chips
 * label, ribbon sprite and mapped labels.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupFacebookConnect {
		ElementButtonCancel,
		ElementButtonFacebookConnect,
		ElementButtonTint,
		ElementLabelFreeChips,
		ElementSpriteRibbon,
		MappedLabelConnect,
		MappedLabelFacbook,
		MappedLabelFree,
		MappedLabelFreeChips,
	}
}
