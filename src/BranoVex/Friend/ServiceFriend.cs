/*
 * Keeps the client's friend list in a dictionary keyed by friend id and keeps it in step with
 * server events. The list, status and removal events broadcast by CommonPacketFriend arrive
 * through [EventListener] methods. These merge or remove entries, update the per-friend online
 * flags in place and raise OnFriendsUpdated; removals also broadcast EventRemoveFriend. Other code
 * reads the list through the lookup methods and can send a game request over the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using UnityEngine;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Network;
using BranoVex.Friend.Event;
using BranoVex.SocialPlatforms.Facebook;
using BranoVex.Interface;
using BranoVex.Interface.Views;
using BranoVex.Util;
using Vector2 = UnityEngine.Vector2;
using TeenPatti.Network.Packets;
using BranoVex.Interface.Common.PopupConfirmation;

namespace BranoVex.Friend {
	[Singleton]
	public class ServiceFriend : InitializeDependency, IServiceFriend {
		public event Action OnFriendsUpdated;

		public bool HasFriends {
			get {
                return friendsData.Count() > 0;
			}
		}

		private readonly Connection connection;
		private readonly IGuiService guiService;
        private readonly GlobalEventDispatcher eventDispatcher;

        /// <summary>
        /// One entry per friend id; a later entry with the same id replaces the earlier one.
        /// </summary>
        private readonly Dictionary<long, FriendData> friendsData = new Dictionary<long, FriendData>();

		[Inject]
		public ServiceFriend(IGuiService guiService, GlobalEventDispatcher eventDispatcher, Connection connection)
		{
			this.connection = connection;
			this.guiService = guiService;
            this.eventDispatcher = eventDispatcher;
		}
				
		public FriendData[] GetFriends() {
			return friendsData.Values.ToArray();
		}

		public void SendGameRequest(long friendId)
		{
            connection.SendPacket(new TeenPatti.Network.Packets.CM_SEND_GAME_REQUEST {friendId = friendId});
		}

		[EventListener]
		private void OnReceivedFriendList(EventReceivedFriendListPacket evt)
		{
            // ResetData is true for the first packet of a list, so a new list replaces the old
            // one, while later packets only add or overwrite entries.
            if (evt.ResetData)
			{
                this.friendsData.Clear();
			}
            foreach(FriendData friendData in evt.FriendsList)
            {
                this.friendsData[friendData.Id] = friendData;
            }
            if (OnFriendsUpdated != null)
            {
                OnFriendsUpdated();
            }
		}

		public void Initialize() {
            // Sends a copy of whatever friends are stored at initialization time, or an empty
            // array if no list packet has arrived yet.
            this.eventDispatcher.BroadcastEvent(new EventLoadedFriends(this.friendsData.Values.ToArray()));
		}

		[EventListener]
		private void OnFriendStatusUpdated(EventReceivedFriendStatusPacket evt) {
            UpdateFriendOnlineStatus(evt.FriendId, evt.IsOnline, evt.IsAtTable);
		}

		[EventListener]
		private void OnFriendRemoved(EventReceivedRemoveFriendPacket evt) {
            FriendData removedFriendData;
            // Unknown ids are ignored: no entry changes, no update is raised and no event is
            // broadcast.
            if (friendsData.TryGetValue(evt.FriendId, out removedFriendData))
			{
                friendsData.Remove(evt.FriendId);
				// Raised only when something has subscribed to OnFriendsUpdated.
				if (OnFriendsUpdated != null)
				{
					OnFriendsUpdated();
				}
                eventDispatcher.BroadcastEvent(new EventRemoveFriend(removedFriendData));
			}
		}
		
		private void UpdateFriendOnlineStatus(long friendId, bool online, bool playingGame) {
            FriendData friendData;
			// Updates the existing DataContainers in place rather than replacing the FriendData;
			// an unknown id is only logged, never added.
			if (friendsData.TryGetValue(friendId, out friendData)) {
				friendData.Online.Data = online;
                friendData.IsPlayingGame.Data = playingGame;
			}
			else {
                Debug.LogError("Server sent update online status to client when friend doesn't exist!");
			}
		}

		public FriendData GetFriend(long friendId) {
			// Throws KeyNotFoundException for an unknown id; check HasFriend first.
			return friendsData[friendId];
		}

		public bool HasFriend(long friendId) {
			return friendsData.ContainsKey(friendId);
		}

		public void RemoveFriend(long friendIdToRemove) {
			this.guiService.ShowGenericPopup(new PopupCommonMessageData(GameDataKey.ServiceFriend_RemoveFriendConfirmation_MessageTitle.ToLocalizationText(), GameDataKey.ServiceFriend_RemoveFriendConfirmation_Message.ToLocalizationText(), GameDataKey.ButtonOk.ToLocalizationText(), true), true, null, null);
		}
	}
}
