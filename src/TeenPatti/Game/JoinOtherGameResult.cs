/*
 * Outcomes of joining another player's game, where SUCCESS is 0 and so the default value.
 */
namespace TeenPatti.Game{
	public enum JoinOtherGameResult{
		SUCCESS = 0,
		PLAYER_OFFLINE = 1,
		NOT_AT_TABLE = 2,
		AT_PRIVATE_TABLE = 3,
		NO_ROOM_AT_TABLE = 4,
		INVITATION_BLOCKED = 5,
		INVALID_CHIPS_RANGE = 6,
		RESERVED_3 = 7,
		RESERVED_4  = 8
	}
}
