/*
 * Integer constants for the top HUD sub view; each member's value is its zero-based position, so
 * GameRequestsCount is 6.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsSubViewTopHud
	{
		ElementBackButton,
		ElementBuyChipsButton,
		ElementChatButton,
		ElementGameInfoButton,
		ElementGamRequestButton,
		ElementToggleAvatarMode,
		GameRequestsCount
	}
}
