/*
 * Loads a leaderboard of the given type, for friends only or for everyone.
 */
using CmnTools.Suice;
using TeenPatti.Leaderboard;

namespace TeenPatti.PopupLeaderboard
{
	[ImplementedBy(typeof(ServiceLeaderboard))]
	public interface IServiceLeaderboard
	{
		void LoadLeaderboard(LeaderboardType type, bool isFriendsOnly);
	}
}
