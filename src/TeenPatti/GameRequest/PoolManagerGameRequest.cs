/*
 * A pool manager that makes row controllers for the game request popup. The base pool calls
 * InstantiateController to wrap each prefab view in a new controller, handing it the friend,
 * request, image and time services. GetPooledItemTag names the pool entry.
 * GetControllerGameRequest clones a controller from the pool and attaches it to the given parent
 * element.
 */
using CmnTools.Suice;
using CmnTools.Util;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Friend;
using BranoVex.Image;
using BranoVex.Interface;
using BranoVex.Interface.PoolManager;
using BranoVex.Request;
using BranoVex.Time;
using TeenPatti.Interface;
using UnityEngine;

namespace TeenPatti.GameRequest
{
	[Singleton]
	public class PoolManagerGameRequest : PoolManagerItem<IControllerGameRequestItem>, IPoolManagerGameRequest
	{
		/// <summary>
		/// The tag under which the base pool files these rows.
		/// </summary>
		private const string TAG = "GameRequest";
		private readonly IGuiService		guiService;
		private readonly IServiceTime		serviceTime;
		private readonly IServiceImage		serviceImage;
		private readonly IServiceFriend		serviceFriend;
		private readonly IProviderMaterial providerMaterial;
		private readonly IServiceGameRequest serviceGameRequest;

		[Inject]
		public PoolManagerGameRequest(
			IMappedGameDataManager mappedGameDataManager, 
			ITweenFactory tweenFactory, 
			IGuiService guiService, 
			IServiceFriend	serviceFriend, 
			IServiceGameRequest serviceGameRequest,
			IServiceImage	serviceImage,
			IServiceTime	serviceTime,
			IProviderMaterial providerMaterial) : base(mappedGameDataManager, tweenFactory)
		{
			this.guiService = guiService;
			this.serviceTime = serviceTime;
			this.serviceImage = serviceImage;
			this.serviceFriend = serviceFriend;
			this.providerMaterial = providerMaterial;
			this.serviceGameRequest = serviceGameRequest;
		}

		protected override string GetPooledItemTag()
		{
			return TAG;
		}

		protected override IControllerGameRequestItem InstantiateController(IGuiView prefabView)
		{
			ControllerGameRequestItem controller =  new ControllerGameRequestItem(guiService, prefabView, serviceFriend, serviceGameRequest, serviceImage, serviceTime);
			return controller;
		}

		public IControllerGameRequestItem GetControllerGameRequest(IGuiElement parent)
		{
			IControllerGameRequestItem result = CloneController();

			result.SetParent(parent.Transform);
			result.View.SetLocalScale(Vector3.one);
			// Scale is reset to one, and the row is placed at local position (1, 1, 1) under its
			// parent.
			result.View.SetLocalPosition(Vector3.one);

			return result;
		}
	}
}
