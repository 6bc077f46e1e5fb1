/*
 * Sweepstake scoring by games played, games won, chip balance or chips won, at 0 to 3. Values 4 to
 * 13 are taken by reserved members, so a new score type would need 14 or a reserved slot renamed.
 */
namespace TeenPatti.SweepStakes
{
	using System;

	[Serializable]
	public enum SweepStakeScoreType
	{
		GAMES_PLAYED = 0,
		GAMES_WON = 1,
		CHIP_BALANCE = 2,
		CHIPS_WON = 3,
		RESERVED_1 = 4,
		RESERVED_2 = 5,
		RESERVED_3 = 6,
		RESERVED_4 = 7,
		RESERVED_5 = 8,
		RESERVED_6 = 9,
		RESERVED_7 = 10,
		RESERVED_8 = 11,
		RESERVED_9 = 12,
		RESERVED_10 = 13,
	}
}
