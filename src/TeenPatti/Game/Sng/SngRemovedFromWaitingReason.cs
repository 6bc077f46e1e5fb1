/*
 * Reasons a player is removed from SNG waiting, numbered explicitly 0 through 3.
 */
namespace TeenPatti.Game.Sng{
	public enum SngRemovedFromWaitingReason
	{
		CANCELLED = 0,
		NOT_ENOUGH_GOLD_CHIPS = 1,
		SERVER_RESTART = 2,
		ERROR = 3
	}
}
