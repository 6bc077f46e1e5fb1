/*
 * Drives one row of the pending game request list. The row shows the requesting friend's name, how
 * long the request has waited and their profile picture, and sends an accept or reject reply. The
 * popup calls UpdateGameRequest with a request, which looks up the friend by requester id and
 * fills both labels. The picture comes back through a callback and is applied only if the row
 * still shows the same friend. Either button sends the reply, then closes the game request popup
 * and destroys this row.
 */
using BranoVex.Friend;
using BranoVex.Image;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Request;
using BranoVex.Time;
using TeenPatti.Interface;
using Teenpatti.Interface.Views;
using UnityEngine.UI;
using UnityEngine;
using System;

namespace TeenPatti.GameRequest
{
	public class ControllerGameRequestItem : GuiPoolItemController, IControllerGameRequestItem
	{
		private IGameRequest			gameRequest;
		private FriendData				friend;
		/// <summary>
		/// Compared with the friend's id in OnUpdate to decide whether a picture must be requested;
		/// Initialize resets it.
		/// </summary>
		private string					FacebookId;
		private readonly IServiceFriend	serviceFriend;
		private readonly IServiceGameRequest	serviceGameRequest;
		private readonly IServiceImage	serviceImage;
		private readonly IServiceTime	serviceTime;

		public ControllerGameRequestItem(
			IGuiService guiService,
			IGuiView guiView,
			IServiceFriend	serviceFriend,
			IServiceGameRequest	serviceGameRequest,
			IServiceImage	serviceImage,
			IServiceTime	serviceTime) : base(guiService, guiView)
		{
			this.serviceFriend = serviceFriend;
			this.serviceGameRequest = serviceGameRequest;
			this.serviceImage = serviceImage;
			this.serviceTime = serviceTime;
		}

		private IElementButton	ButtonAccept	{ get { return View.GetElement<IElementButton>(ElementsGameRequest.ElementButtonAccept); } }
		private IElementButton	ButtonReject	{ get { return View.GetElement<IElementButton>(ElementsGameRequest.ElementButtonCancel); } }
		private IElementLabel	LabelName		{ get { return View.GetElement<IElementLabel>(ElementsGameRequest.ElementFriendName); } }
		private IElementLabel	LabelPendingSince	{ get { return View.GetElement<IElementLabel>(ElementsGameRequest.ElementTime); } }
		private IElementTexture	FBImage			{ get { return View.GetElement<IElementTexture>(ElementsGameRequest.ElementProfileImage); } }
		/// <summary>
		/// Writes or reads the material on the RawImage behind the profile image element; only the
		/// setter is public.
		/// </summary>
		public Material			PlayerMaterial	{
			set { View.GetElement(ElementsGameRequest.ElementProfileImage).GetComponent<RawImage>().material = value; }
			private get { return View.GetElement(ElementsGameRequest.ElementProfileImage).GetComponent<RawImage>().material; }
		}

		public override void Initialize()
		{
			base.Initialize();
			this.FacebookId = string.Empty;
		}

		protected override void RegisterClickHandler()
		{
			base.RegisterClickHandler();
			ButtonAccept.Register(OnClickAccept);
			ButtonReject.Register(OnClickReject);
		}

		private void OnClickReject(IGuiElement obj)
		{
			// The flag is the answer: false rejects, and the same call with true accepts; the
			// reply goes out before the popup closes.
			serviceGameRequest.SendRequestResponse(gameRequest, false);
			GuiService.ClosePopup<ControllerPopupGameRequests>();
			Destroy();
		}

		private void OnClickAccept(IGuiElement obj)
		{
			serviceGameRequest.SendRequestResponse(gameRequest, true);
			GuiService.ClosePopup<ControllerPopupGameRequests>();
			Destroy();
		}

		public void UpdateGameRequest(IGameRequest request)
		{
			gameRequest = request;
			OnUpdate();
		}

		private void OnUpdate()
		{
			friend = serviceFriend.GetFriend(gameRequest.RequesterId);
			LabelName.SetText(friend.Name);
			LabelPendingSince.SetText (GetTimeSince(gameRequest.PendingSince));
			// A picture is requested only when the friend's id differs from the one stored in
			// FacebookId.
			if (friend.FacebookId != FacebookId)
			{
				serviceImage.GetFacebook(friend.FacebookId, delegate(Texture texture, string facebookId)
				{
					// A reply for an earlier friend is ignored, so a late picture cannot land on a
					// row that now shows someone else.
					if (friend.FacebookId == facebookId)
					{
						FBImage.SetTexture(texture);
					}
				});
			}
		}

		private string GetTimeSince(long timestamp)
		{
			// The request's timestamp is turned into local time by the time service before it is
			// subtracted from the current time.
			TimeSpan difference = DateTime.Now - serviceTime.GetLocalDateTime(timestamp);
			Debug.Log("Time diff: " + difference);
			// The largest non-zero unit wins: 1 day 5 hours gives "1 days ago", and 2 hours 30
			// minutes gives "2 hrs ago". Under one second, or a negative difference where every
			// part is negative, gives "Just now".
			if(difference.Days > 0) return difference.Days + " days ago";
			if(difference.Hours > 0) return difference.Hours + " hrs ago";
			if(difference.Minutes > 0) return difference.Minutes + " mins ago";
			if(difference.Seconds > 0) return difference.Seconds + " secs ago";
			return "Just now";
		}
	}
}
