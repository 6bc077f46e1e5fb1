/*
 * Element identifiers of the lobby view: its menu, top and bottom HUDs, variation sub-views, game
 * requests and the player profile parts.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonLobby {
		SubViewMenu,
		SubViewBottomHud,
		SubViewTopHud,
		SubViewVariation,
		DynamicGameRequest,
		ElementPanelPlayerProfile,
		ElementPlayerBalances,
		ElementPlayerLevel,
		ElementPlayerName,
		ElementPlayerProfileImage,
		ElementProfileButton,
	}
}
