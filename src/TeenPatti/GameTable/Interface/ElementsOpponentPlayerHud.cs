/*
 * Keys for an opponent hud's cards, name, seating, state and invite elements, numbered 0 to 8.
 */
namespace TeenPatti.GameTable.Interface{
	public enum ElementsOpponentPlayerHud{

		GroupPlayingCards = 0,
		ElementLabelName = 1,
		ElementButtonInvite = 2,
		ElementSeated = 3,
		ElementUnseated = 4,
		ElementLabelState = 5,
		ElementSpriteState = 6,
		ElementButtonInviteSpecific = 7,
		ElementImageProfileToInvite = 8,
	}
}
