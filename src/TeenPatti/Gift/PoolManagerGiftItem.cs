/*
 * Hands out gift item controllers from a pool: each controller wraps a cloned view, is placed
 * under the given parent, and is reset to zero local position and unit scale, so it ignores any
 * offset or scale from the prefab or an earlier parent.
 */
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Animation.Tween;
using BranoVex.Interface;
using BranoVex.Interface.PoolManager;
using TeenPatti.Gift;
using UnityEngine;

namespace TeenPatti.Gift
{
	[Singleton]
	public class PoolManagerGiftItem : PoolManagerItem<IControllerGiftItem>, IPoolManagerGiftItem
	{
		/// <summary>
		/// Tag returned to the base pool to identify gift item views.
		/// </summary>
		string GIFT_ITEM_TAG = "GiftItem";
		private readonly IGuiService guiService;

		[Inject]
		public PoolManagerGiftItem(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory, IGuiService guiService) : base(mappedGameDataManager, tweenFactory)
		{
			this.guiService = guiService;
		}

		protected override string GetPooledItemTag()
		{
			return GIFT_ITEM_TAG;
		}

		protected override IControllerGiftItem InstantiateController(IGuiView prefabView)
		{
			return new ControllerGiftItem(prefabView, guiService);
		}

		public IControllerGiftItem GetControllerGiftItem(IGuiElement parent)
		{
			var controller = CloneController();
			controller.SetParent(parent.Transform);
			controller.View.SetLocalPosition(Vector3.zero);
			controller.View.SetLocalScale(Vector3.one);
			return controller;
		}
	}
}
