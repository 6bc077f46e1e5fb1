/*
 * Six rate popup constants, valued 0 to 5 by position.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupRate
	{
		ButtonBackgroundTint,
		ButtonClose,
		ButtonRateLater,
		ButtonRateNow,
		LabelButtonRateLater,
		LabelButtonRateNow
	}
}
