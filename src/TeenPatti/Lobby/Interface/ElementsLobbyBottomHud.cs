/*
 * Lobby bottom HUD elements: container, buy-chips, gold and chips buttons and labels, and bonus
 * and profile subviews.
 */
using System;


namespace TeenPatti.Lobby.Interface
{

	[Serializable]
	public enum ElementsLobbyBottomHud
	{
		GroupContainer = 0,
		ElementButtonBuyChips = 1,
		ElementLabelGold = 2,
		ElementLabelChips = 3,
		ElementButtonGold = 4,
		ElementButtonChips = 5,
		SubViewBonus = 6,
		SubViewProfile = 7
	}
}
