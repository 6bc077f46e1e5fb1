/*
 * Reasons joining an SNG can fail, numbered explicitly 0 through 7.
 */
namespace TeenPatti.Game.Sng{
	public enum SngJoinFailReason
	{
		INVALID_TEMPLATE_ID = 0,
		ALREADY_IN_SNG = 1,
		AT_TABLE = 2,
		IN_MATCHING = 3,
		NOT_ENOUGH_CHIPS = 4,
		NOT_ENOUGH_GOLD = 5,
		SERVER_RESTART = 6,
		SNG_DISABLED = 7
	}
}
