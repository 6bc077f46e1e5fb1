/*
 * Element identifiers of the notification popup: a confirm button and a background sprite.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupNotification {
		ElementButtonConfirm,
		ElementSpriteBackground,		
	}
}
