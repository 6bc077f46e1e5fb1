/*
 * Reasons a game join can fail, with explicit values 0 to 14; values 9 to 14 are named reserved
 * slots.
 */
namespace TeenPatti.Game{
	public enum JoinGameFailReason
	{
		ALREADY_IN_ROOM = 0,
		ALREADY_IN_MATCHING = 1,
		NON_LIMIT_TABLES_DISABLED = 2,
		MUFLIS_TABLES_DISABLED = 3,
		BEST_OF_FOUR_TABLES_DISABLED = 4,
		IMAGINE_ONE_TABLES_DISABLED = 5,
		ROYAL_TABLES_DISABLED = 6,
		IN_SNG_WAITING = 7,
		NOT_ENOUGH_CHIPS = 8,
		RESERVED_1 = 9,
		RESERVED_2 = 10,
		RESERVED_3 = 11,
		RESERVED_4 = 12,
		RESERVED_5 = 13,
		RESERVED_6 = 14
	}
}
