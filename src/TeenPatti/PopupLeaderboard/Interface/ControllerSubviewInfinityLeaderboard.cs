/*
 * Runs the infinite-scroll list inside the leaderboard popup. Load stores the rank array, pushes
 * the new type to every pooled row, and resets the scroll to the array length. The base scroller
 * then calls LoadItem for rows, which fills each row whose index falls inside the array and hides
 * the rest. Rows come from the leaderboard pool, and so does their height.
 */
using Teenpatti.Interface.Views;

namespace TeenPatti.PopupLeaderboard.Interface
{
	using System;
	using CmnTools.Suice;
	using Leaderboard;
	using BranoVex.Interface;
	using BranoVex.Interface.Scroll;

	[Singleton]
	public class ControllerSubviewInfinityLeaderboard : GuiSubViewInfinityScrollController<ControllerPopupLeaderboard, IControllerSubviewInfinityLeaderboard, ControllerItemLeaderboard>, IControllerSubviewInfinityLeaderboard
	{
		private readonly IPoolItemLeaderboard poolLeaderboard;

		private LeaderboardType currentType;
		private LeaderboardRank[] players;

		[Inject]
		public ControllerSubviewInfinityLeaderboard(IGuiService guiService, IPoolItemLeaderboard poolLeaderboard) : base(guiService)
		{
			this.poolLeaderboard = poolLeaderboard;
		}

		protected override float GetItemHeight()
		{
			return this.poolLeaderboard.GetItemHeight();
		}

		public void Load(LeaderboardType type, LeaderboardRank[] players)
		{
			this.players = players;

			// The type is pushed to the existing rows before the scroll is reset.
			foreach (IControllerItemLeaderboard item in Items)
			{
				item.UpdateType(type);
			}

			// players must be non-null here, because its Length sets the scroll size.
			ResetScroll(this.players.Length);
		}

		private bool HasIndex(int index, int length)
		{
			// With 101 ranks, indices 0 to 100 pass and 101 fails.
			return index >= 0 && index < length;
		}

		protected override void LoadItem(ControllerItemLeaderboard item)
		{
			// A row past the end, for example index 5 with 3 players, is hidden instead of keeping
			// the data it showed before.
			if (HasIndex(item.Index, players.Length))
			{
				item.LoadData(this.players[item.Index], item.Index);
				item.SetActive(true);
			}
			else
			{
				item.SetActive(false);
			}
		}

		protected override ControllerItemLeaderboard[] InstantiateControllers(int count)
		{
			var controllers = new ControllerItemLeaderboard[count];

			for (int i = 0; i < count; i++)
			{
				controllers[i] = this.poolLeaderboard.Spawn(ItemParent);
			}

			return controllers;
		}

		public override Enum GetViewName()
		{
			return ElementsViewPopupLeaderboard.SubViewScrollList;
		}
	}
}
