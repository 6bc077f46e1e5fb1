/*
 * Keys for the game table top hud buttons, numbered 0 to 5.
 */
namespace TeenPatti.GameTable.Interface
{
	public enum ElementsGameTableTopHud
	{
		//buttons
		ElementBackButton = 0,
		ElementBuyChipsButton = 1,
		ElementGameInfoButton = 2,
		ElementFriendsButton = 3,
		ElementChatButton = 4,
		ElementToggleAvatarMode = 5
	}
}
