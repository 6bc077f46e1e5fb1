/*
 * Element identifiers of the loading view, including spinners, a loading bar, a cycling label and
 * three numbered rotating cards.
 */
namespace BranoVex.Interface.Views {

	public enum ElementsViewCommonLoading {
		ElementSpinner,
		GroupRotatingCards,
		LabelCopyRight,
		LabelCycle,
		LabelLoading,
		LabelLoadingComplete,
		LoadingBackground,
		LoadingBar,
		ProgressBarLoading,
		RotatingCard0,
		RotatingCard1,
		RotatingCard2,
		SpriteSpinner,
	}
}
