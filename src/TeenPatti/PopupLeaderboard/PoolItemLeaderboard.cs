/*
 * Pools the leaderboard row controllers, cloning them from the pooled prefab tagged "Leaderboard".
 * Spawn clones a controller, parents it, resets its scale and position, and enables it. It then
 * zeroes the horizontal rect offsets so the row's left and right edges sit on its anchors.
 */
namespace TeenPatti.PopupLeaderboard
{
	using CmnTools.Suice;
	using BranoVex.Data;
	using BranoVex.Animation.Tween;
	using BranoVex.Interface;
	using BranoVex.Interface.PoolManager;
	using PopupLeaderboard.Interface;
	using UnityEngine;

	[Singleton]
	public class PoolItemLeaderboard : PoolManagerItem<ControllerItemLeaderboard>, IPoolItemLeaderboard
	{
		private readonly IGuiService guiService;

		[Inject]
		public PoolItemLeaderboard(IMappedGameDataManager gameDataManager, ITweenFactory tweenFactory, IGuiService guiService) : base(gameDataManager, tweenFactory)
		{
			this.guiService = guiService;
		}

		public ControllerItemLeaderboard Spawn(Transform parent)
		{
			ControllerItemLeaderboard item = CloneController();
			item.SetParent(parent);
			item.View.ResetLocalScale();
			item.View.ResetLocalPosition();
			item.Enable();

			RectTransform rectTransform = item.View.RectTransform;
			// Only the x parts are set to 0; the y parts are kept, so the row's vertical layout is
			// untouched.
			rectTransform.offsetMax = new Vector2(0f, rectTransform.offsetMax.y);
			rectTransform.offsetMin = new Vector2(0f, rectTransform.offsetMin.y);

			return item;
		}

		protected override ControllerItemLeaderboard InstantiateController(IGuiView prefabView)
		{
			// Each clone gets the shared GUI service and the prefab view.
			return new ControllerItemLeaderboard(this.guiService, prefabView);
		}

		protected override string GetPooledItemTag()
		{
			return "Leaderboard";
		}
	}
}
