/*
 * Pool of leaderboard item controllers that spawns one under a Unity Transform parent; bound to
 * PoolItemLeaderboard.
 */
using CmnTools.Suice;
using BranoVex.Interface.PoolManager;
using TeenPatti.PopupLeaderboard.Interface;
using UnityEngine;

namespace TeenPatti.PopupLeaderboard
{
	[ImplementedBy(typeof(PoolItemLeaderboard))]
	public interface IPoolItemLeaderboard: IPoolManagerItem<ControllerItemLeaderboard>
	{
		ControllerItemLeaderboard Spawn(Transform parent);
	}
}
