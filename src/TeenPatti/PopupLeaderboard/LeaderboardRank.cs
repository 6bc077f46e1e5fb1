/*
 * Read-only pairing of a leaderboard player with its rank, 1-based in lists or -1 when unranked.
 */
using TeenPatti.Network.Packets;

namespace TeenPatti.PopupLeaderboard
{
	public class LeaderboardRank
	{
		public readonly LeaderBoardPlayer Player;
		public readonly int Rank;

		public LeaderboardRank(int rank, LeaderBoardPlayer player)
		{
			Rank = rank;
			Player = player;
		}
	}
}
