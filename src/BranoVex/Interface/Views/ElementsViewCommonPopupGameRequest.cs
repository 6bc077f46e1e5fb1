/*
 * Element identifiers of the game request popup: cancel and tint buttons, the request scroll and a
 * label.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupGameRequest {
		ElementButtonCancel,
		ElementButtonTint,
		ElementScrollRequest,
		ElementLabelRequest,
	}
}
