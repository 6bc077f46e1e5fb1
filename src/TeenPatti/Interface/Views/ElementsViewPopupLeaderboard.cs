/*
 * Leaderboard popup constants numbered from zero, with the three tabs last at values 13 to 15.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupLeaderboard
	{
		Background,
		ButtonClose,
		ButtonTint,
		CheckboxFriendsOnly,
		Label,
		LabelBiggestPot,
		LabelHandsWon,
		LabelLevel,
		LabelMostChips,
		LabelPlayer,
		LabelRank,
		Leaderboard,
		SubViewScrollList,
		TabBiggestPot,
		TabHandsWon,
		TabMostChips
	}
}
