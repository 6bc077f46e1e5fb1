/*
 * Element identifiers of the message popup: close and confirm buttons, labels, a loading sprite
 * and the background.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupMessage {
		ButtonClose,
		ButtonConfirm,
		LabelConfirm,
		LabelMessage,
		LabelTitle,
		SpriteLoading,
		TextureBackground,
	}
}
