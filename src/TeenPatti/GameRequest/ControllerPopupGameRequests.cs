/*
 * A popup that lists pending game requests, with one pooled row controller per request. Each time
 * it is enabled it fetches the pending list from the request service and sorts it by PendingSince.
 * For each request it takes a row from the pool under the scroll content, fills it and shows it.
 * On disable or destroy it destroys every row it created and empties the list, so reopening
 * rebuilds the rows from fresh data. The close button and the background tint both disable it.
 */
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Request;
using BranoVex.Util;
using TeenPatti.Interface;
using Teenpatti.Interface.Views;

namespace TeenPatti.GameRequest
{
	[Singleton]
	public class ControllerPopupGameRequests : GuiPopupController, IControllerPopupGameRequests
	{
		private readonly IPoolManagerGameRequest	poolManagerGameRequest;
		private readonly IServiceGameRequest	serviceGameRequest;
		/// <summary>
		/// Created in Initialize, which must run before OnEnabled or OnDisabled touch it.
		/// </summary>
		private List<IControllerGameRequestItem> controllers;

		[Inject]
		public ControllerPopupGameRequests(
			IGuiService	guiService,
			IPoolManagerGameRequest		poolManagerGameRequest,
			IServiceGameRequest	serviceGameRequest) : base(guiService)
		{
			this.poolManagerGameRequest = poolManagerGameRequest;
			this.serviceGameRequest = serviceGameRequest;
		}

		private IElementButton		ButtonTint		    { get { return View.GetElement<IElementButton>(ElementsViewPopupGameRequests.BackgroundTint); } }
		private IElementButton 		ButtonClose			{ get { return View.GetElement<IElementButton>(ElementsViewPopupGameRequests.ButtonClose); } }
		private IElementScroll 		ScrollParent		{ get { return View.GetElement<IElementScroll>(ElementsViewPopupGameRequests.ScrollView); } }
		private IGuiElement 		ScrollContent		{ get { return View.GetElement<IGuiElement>(ElementsViewPopupGameRequests.Content); } }

		protected override void RegisterClickHandler()
		{
			base.RegisterClickHandler();
			ButtonClose.Register(delegate {
				Disable();
			});
			ButtonTint.Register(delegate{
				Disable();
			});
		}
		public override void Initialize()
		{
			base.Initialize();
			this.controllers = new List<IControllerGameRequestItem>();
		}

		protected override void OnEnabled()
		{
			base.OnEnabled();
			OnUpdate();
		}

		protected override void OnDisabled()
		{
			base.OnDisabled();
			controllers.ForEach (delegate(IControllerGameRequestItem controller) {
				controller.Destroy();
			});
			controllers.Clear();
		}

		protected override void OnDestroyed()
		{
			base.OnDestroyed();
			controllers.ForEach (delegate(IControllerGameRequestItem controller) {
				controller.Destroy();
			});
			controllers.Clear();
		}

		private void OnUpdate()
		{
			var requests = serviceGameRequest.GetPendingRequests();
			// Ascending order puts the request with the smallest PendingSince value at the top of
			// the list.
			requests.Sort(delegate(IGameRequest req1, IGameRequest req2) {
				return req1.PendingSince.CompareTo(req2.PendingSince);
			});
			for (int i = 0; i < requests.Count; i++) {
				// Every row is parented under the scroll content and tracked in controllers, so
				// OnDisabled can destroy it.
				IControllerGameRequestItem controller = poolManagerGameRequest.GetControllerGameRequest(ScrollContent);
				controller.UpdateGameRequest(requests[i]);
				controller.View.SetActive(true);
				controllers.Add(controller);
			}
		}

		/// <summary>
		/// Names the scene view this controller drives.
		/// </summary>
		public override System.Enum GetViewName()
		{
			return SceneNames.ViewPopupGameRequests;
		}
	}
}
