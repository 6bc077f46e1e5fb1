/*
 * Element identifiers of the confirmation popup's confirm, deny and close buttons, its labels and
 * background.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupConfirmation {
		ButtonConfirm,
		ButtonDeny,
		ButtonClose,
		LabelConfirm,
		LabelDeny,
		LabelMessage,
		LabelTitle,
		TextureBackground,
	}
}
