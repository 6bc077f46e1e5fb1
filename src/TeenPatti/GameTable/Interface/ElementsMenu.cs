/*
 * Keys for game table menu elements, covering the navigation buttons, close, tint and background,
 * numbered 0 to 9.
 */
namespace TeenPatti.GameTable.Interface{
	public enum ElementsMenu{

		ElementButtonHowToPlay = 0,
		ElementButtonLeaderboard = 1,
		ElementButtonSettings = 2,
		ElementButtonEditAvatar = 3,
		ElementButtonLobby = 4,
		ElementButtonGetChips = 5,
		ElementButtonClose = 6,
		ElementButtonTint = 7,
		ElementBackground = 8,
		ElementGameInfoButton = 9
	}
}
