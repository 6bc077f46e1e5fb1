/*
 * Element identifiers of the in-game menu popup: back-to-lobby, buy chips, earn chips, how-to-play
 * and settings buttons with their mapped labels, plus cancel and tint buttons and a leaderboard
 * label.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupMenu {
		ElementButtonBackToLobby,
		ElementButtonBuyChips,
		ElementButtonCancel,
		ElementButtonEarnChips,
		ElementButtonHowToPlay,
		ElementButtonSettings,
		ElementButtonTint,
		MappedLabelBackToLobby,
		MappedLabelBuyChips,
		MappedLabelEarnChips,
		MappedLabelHowToPlay,
		MappedLabelLeaderboard,
		MappedLabelSettings,
	}
}
