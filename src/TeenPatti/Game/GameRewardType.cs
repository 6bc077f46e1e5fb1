/*
 * Kinds of reward a game can grant, with explicit values 0 through 5.
 */
namespace TeenPatti.Game{
	public enum GameRewardType{
		BIG_WIN = 0,
		WIN_STREAK = 1,
		FLUSH = 2,
		STRAIGHT = 3,
		STRAIGHTFLUSH = 4,
		TRIO = 5
	}
}
