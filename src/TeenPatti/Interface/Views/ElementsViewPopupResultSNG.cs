/*
 * Constants for the SNG result popup, valued 0 through 7 in declared order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupResultSNG
	{
		ButtonClose,
		ElementPlayAgain,
		ElementPlayAgainText,
		ElementPosition,
		ElementPrizeAmount,
		LabelSubTitle,
		LabelTitle,
		PopupBackground
	}
}
