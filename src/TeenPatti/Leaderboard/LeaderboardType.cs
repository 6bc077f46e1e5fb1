/*
 * Leaderboard kinds: total points, biggest pot won and pots won, fixed at 0 to 2.
 */
namespace TeenPatti.Leaderboard
{
	using System;
	
	[Serializable]
	public enum LeaderboardType
	{
		TOTAL_POINTS = 0,
		BIGGEST_POT_WON = 1,
		POTS_WON = 2
	}
}
