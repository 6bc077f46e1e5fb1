/*
 * Maps game reward kinds to on-screen labels, renaming the card-combination rewards to COLOR,
 * SEQUENCE, PURE SEQUENCE and TRAIL.
 */
namespace TeenPatti.Game
{
	public static class GameRewardTypeHelper
	{
		public static string ToUserFriendlyString(this GameRewardType grt)
		{
			switch (grt)
			{
				case GameRewardType.BIG_WIN:
					return "BIG WIN";

				case GameRewardType.WIN_STREAK:
					return "WIN STREAK";

				case GameRewardType.FLUSH:
					return "COLOR";

				case GameRewardType.STRAIGHT:
					return "SEQUENCE";

				case GameRewardType.STRAIGHTFLUSH:
					return "PURE SEQUENCE";

				case GameRewardType.TRIO:
					return "TRAIL";

				default:
					// Unlisted kinds fall back to their enum member name.
					return grt.ToString();
			}
		}
	}
}
