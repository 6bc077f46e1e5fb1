/*
 * Shows a sliding notification for friends the player can join, one at a time. Friend ids arrive
 * through EventFriendToJoinDataReceived, and known friends are appended to a queue.
 * ShowJoinNotification takes the head of the queue, loads its picture, slides the panel up and
 * schedules a slide back down. The hide completion clears the displayed flag and calls
 * ShowJoinNotification again to drain the queue.
 */
using System;
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.Friend;
using BranoVex.Image;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Element;
using Teenpatti.Interface.Views;
using System.Collections.Generic;
using UnityEngine;
using TeenPatti.Interface;
using TeenPatti.Friend.Event;
using TeenPatti.Network.Packets;
using FriendData = BranoVex.Friend.FriendData;
using BranoVex.Network;
using System.Linq;
using BranoVex.Util.TaskManager;

namespace TeenPatti.Friend.Interface
{
	[Singleton]
	public class ControllerViewNotificationJoinFriend : GuiViewController
	{
		private readonly GlobalEventDispatcher ged;
		private readonly IServiceFriend friendService;
		private readonly IServiceImage serviceImage;
		private readonly Connection connection;
		private readonly IProviderMaterial providerMaterial;
		private readonly IUnityTaskManager taskManager;

		private LinkedList<FriendData> queuedFriendDatas = new LinkedList<FriendData>();
		/// <summary>
		/// Set from the moment a notification starts showing until its hide tween completes, and it
		/// stops a second notification from starting meanwhile.
		/// </summary>
		private bool IsNotificationDisplayed;
		private FriendData currentFriendData;
		/// <summary>
		/// Resting Y of the panel, captured once in SetupInterface; the show tween targets this
		/// value plus 100 and the hide tween returns to it.
		/// </summary>
		private float panelDefaultY;

		[Inject]
		public ControllerViewNotificationJoinFriend(IGuiService guiService, GlobalEventDispatcher ged,
			IServiceFriend friendService, IServiceImage serviceImage, Connection connection, IProviderMaterial providerMaterial,
			IUnityTaskManager taskManager) : base(guiService)
		{
			this.ged = ged;
			this.taskManager = taskManager;
			this.friendService = friendService;
			this.serviceImage = serviceImage;
			this.connection = connection;
			this.providerMaterial = providerMaterial;
		}

		private IGuiElement PanelJoin
		{
			get
			{
				return View.GetElement<IGuiElement>(ElementsViewNotificationJoinFriend.Panel);
			}
		}

		private IElementTexture TextureProfile
		{
			get
			{
				return View.GetElement<IElementTexture>(ElementsViewNotificationJoinFriend.ElementTextureImage);
			}
		}

		private IElementButton ButtonJoin
		{
			get
			{
				return View.GetElement<IElementButton>(ElementsViewNotificationJoinFriend.ElementButtonJoin);
			}
		}

		private Material playerMaterial
		{
			get
			{
				return View.GetElement(ElementsViewNotificationJoinFriend.ElementTextureImage).GetComponent<UnityEngine.UI.RawImage>().material;
			}
			set
			{
				View.GetElement(ElementsViewNotificationJoinFriend.ElementTextureImage).GetComponent<UnityEngine.UI.RawImage>().material = value;
			}
		}

		protected override void SetupInterface()
		{
			// Assigns the material whose mainTexture ShowJoinNotification later replaces with the
			// friend's picture.
			playerMaterial = providerMaterial.ProfileMatInstance();
			panelDefaultY = PanelJoin.GetLocalPosition().y;
			// Reads currentFriendData at press time, so the request targets the friend most
			// recently shown, even after the panel has slid away.
			ButtonJoin.Register(element => {
				connection.SendPacket(new CM_JOIN_OTHER_GAME{
					playerId = currentFriendData.Id
				});
			}, false);
		}

		public override void Initialize()
		{
			base.Initialize();
			InterfaceLayerData.Data = InterfaceLayer.PopupInterface;
			SetupPrecachedView();
		}

		public override Enum GetViewName()
		{
			return SceneNames.ViewNotificationJoinFriend;
		}

		[EventListener]
        public void OnEventFriendToJoinDataReceived(EventFriendToJoinDataReceived evnt)
        {
	        // Ids not found in the friend service are dropped without being queued; the same
	        // friend can still be queued more than once.
	        if(friendService.HasFriend(evnt.FriendId))
	        {
		        FriendData friendData = friendService.GetFriend(evnt.FriendId);

		        queuedFriendDatas.AddLast(friendData);
		        ShowJoinNotification();
	        }
        }

        private void ShowJoinNotification()
        {
	        // Does nothing while a notification is on screen or the queue is empty; pending
	        // entries are picked up when the current one hides.
	        if(!IsNotificationDisplayed && queuedFriendDatas.Count > 0)
	        {
		        IsNotificationDisplayed = true;

		        currentFriendData = queuedFriendDatas.First();
		        queuedFriendDatas.RemoveFirst();

		        serviceImage.GetFacebook(currentFriendData.FacebookId, (texture, facebookId) => { 

		        	// The image arrives asynchronously, and comparing ids ignores a picture for a
		        	// friend who is no longer the current one.
		        	if(currentFriendData.FacebookId == facebookId)
		        	{
			        	playerMaterial.mainTexture = texture;

		        		// Disabling and re-enabling the RawImage makes it redraw with the new
		        		// texture on its material.
		        		View.GetElement(ElementsViewNotificationJoinFriend.ElementTextureImage).GetComponent<UnityEngine.UI.RawImage>().enabled = false;
						View.GetElement(ElementsViewNotificationJoinFriend.ElementTextureImage).GetComponent<UnityEngine.UI.RawImage>().enabled = true;
		        	}
		        });

		        PanelJoin.Tween(0.5f).TweenLocalY(panelDefaultY + 100).SetLoopCount(1)
		        				     .SetActionOnStart(() => {
		        				     	Debug.LogWarning("Showing");
		        				     })
		        				     .AddCompletionHandlerAction(() => {
		        				     	Debug.LogWarning("Showed");
		        				     })
		        					 .Start();

		        // After the 3500 delay given to the task manager, the panel slides back down and
		        // its completion frees the slot and shows the next friend. For example, three
		        // queued friends are shown in turn, each waiting for the previous hide.
		        taskManager.AddTask(() => { 

		        	PanelJoin.Tween(0.5f).TweenLocalY(panelDefaultY)
		        					     .SetActionOnStart(() => {
		        				     		Debug.LogWarning("Hiding");
		        				         })
		        				         .AddCompletionHandlerAction(() => {
		        				     		Debug.LogWarning("Hidden");
		        				     		IsNotificationDisplayed = false;
		        				     		ShowJoinNotification();
		        				         })
		        						 .Start();
		        	 }, 3500);
	        }
        }
    }
}
