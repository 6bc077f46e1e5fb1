/*
 * Subview that loads a whole leaderboard of one type from an array of rank entries; bound to
 * ControllerSubviewInfinityLeaderboard.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using TeenPatti.Leaderboard;
namespace TeenPatti.PopupLeaderboard.Interface
{

	[ImplementedBy(typeof(ControllerSubviewInfinityLeaderboard))]
	public interface IControllerSubviewInfinityLeaderboard: 
		IGuiSubViewController,
		IGuiViewController
	{
		void Load(LeaderboardType type, LeaderboardRank[] players);
	}
}
