/*
 * Lobby top HUD elements: button group, friends, help, leaderboard and settings buttons, and
 * requests subview.
 */
using System;

namespace TeenPatti.Lobby.Interface
{
	[Serializable]
	public enum ElementsLobbyTopHud
	{
		GroupButtons = 0,
		ElementFriendsButton = 1,
		ElementHelpButton = 2,
		ElementLeaderboardButton = 3,
		ElementSettingsButton = 4,
		SubViewRequests = 5
	}
}
