/*
 * Element identifiers of the how-to-play popup: back, go-to-top and tint buttons with a scroll
 * view.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupHowToPlay {
		ElementButtonBack,
		ElementButtonGoToTop,
		ElementButtonTint,
		ElementScrollView,
		MappedLabelBack,
		MappedLabelGoToTop,
	}
}
