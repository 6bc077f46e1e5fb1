/*
 * Directions chips move in a pot action, valued 0 to 2.
 */
namespace TeenPatti.Game{
	public enum PotActionType{
		PLAYER_TO_POT = 0,
		POT_TO_PLAYER = 1,
		POT_TO_POT = 2
	}
}
