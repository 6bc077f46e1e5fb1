/*
 * Constants for the SNG waiting popup, numbered from zero, so SngPlayer0 to SngPlayer4 take values
 * 7 to 11.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupWaitingSNG
	{
		BackgroundTint,
		ButtonClose,
		ElementPayoutLayout,
		GroupPlayers,
		LabelSubTitle,
		LabelTitle,
		PopupBackground,
		SngPlayer0,
		SngPlayer1,
		SngPlayer2,
		SngPlayer3,
		SngPlayer4
	}
}
