/*
 * Gamer status values, where NONE is 0 and so the default for an unset field.
 */
namespace TeenPatti.Game.Gamer{
	public enum GamerStatus
	{
		NONE = 0,
		PACKED = 1,
		SIDESHOW = 2,
		CHAAL = 3,
		BLIND = 4,
		SEEN = 5,
		TIMED_OUT = 6,
		ALL_IN = 7
	}
}
