/*
 * Element identifiers of the leaderboard popup: daily, monthly and all-time buttons with a type
 * tab, a friends-only checkbox and checkmark, a reset timer, a title and the ranking scroll.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupLeaderboard {
		Checkmark,
		ElementButtonAllTime,
		ElementButtonCancel,
		ElementButtonDaily,
		ElementButtonMonthly,
		ElementButtonTint,
		ElementCheckBoxFriendsOnly,
		ElementLabelTimerReset,
		ElementLabelTitle,
		ElementScrollRanking,
		ElementTabButtonType,
	}
}
