/*
 * Leaderboard row switched to a leaderboard type and filled from a rank entry and its index.
 */
using TeenPatti.Leaderboard;
using UnityEngine;

namespace TeenPatti.PopupLeaderboard.Interface
{
	public interface IControllerItemLeaderboard
	{
		void UpdateType(LeaderboardType type);
		void LoadData(LeaderboardRank data, int index);
	}
}
