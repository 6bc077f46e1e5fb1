/*
 * Constants for the SNG join popup, numbered from zero in declared order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupJoinSNG
	{
		ButtonClose,
		ButtonJoinTournament,
		DropDownList,
		/// <summary>
		/// The digit in these names differs from the value: ElementButtonPlayers2 is 3.
		/// </summary>
		ElementButtonPlayers2,
		ElementButtonPlayers3,
		ElementButtonPlayers4,
		ElementButtonPlayers5,
		ElementBuyInAmount,
		ElementBuyInLabel,
		ElementBuyInSlider,
		ElementDropDownList,
		ElementNoOfPlayers,
		ElementPayoutLayout,
		ElementSelectedPlayers,
		ElementSelectedPlayersLabel,
		LabelJoinTournament,
		LabelTitle,
		PopupBackground,
		/// <summary>
		/// Text2 through Text5 take values 18 to 21.
		/// </summary>
		Text2,
		Text3,
		Text4,
		Text5
	}
}
