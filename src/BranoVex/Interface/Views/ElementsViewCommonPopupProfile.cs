/*
 * Element identifiers of the profile popup view. The add friend, remove friend, block, unblock and
 * report abuse actions each have a button and a mapped label, alongside currency, level,
 * statistics, player name, status and image elements.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupProfile {
		ElementButtonAddFriend,
		ElementButtonBlock,
		ElementButtonCancel,
		ElementButtonRemoveFriend,
		ElementButtonReportAbuse,
		ElementButtonTint,
		ElementButtonUnblock,
		ElementGroupCurrency,
		ElementLabelBiggestWin,
		ElementLabelChip,
		ElementLabelChipLevel,
		ElementLabelCoin,
		ElementLabelHandsWon,
		ElementLabelLevel,
		ElementLabelPlayerName,
		ElementLabelPlayerSince,
		ElementLabelStatus,
		/// <summary>
		/// Progress here is a slider element, while the common profile enum uses ProgressBar.
		/// </summary>
		ElementSliderProgress,
		ElementSpriteSpinner,
		ElementStatistics,
		ElementSwitchButtonFriend,
		ElementTexturePlayerImage,
		MappedLabelAddFriend,
		MappedLabelBlock,
		MappedLabelRemoveFriend,
		MappedLabelReportAbuse,
		MappedLabelUnblock,
	}
}
