/*
 * Polls the server for friends the player can join while the lobby view is enabled, and relays
 * answers about known friends as EventFriendToJoinDataReceived. It also requests that data after
 * each finished game, sends join-other-game requests, and turns failed join results into a
 * localized popup. The repeatable task is created when the lobby is enabled and cancelled when it
 * is disabled, and the task field tracks whether one is running.
 */
using TeenPatti.Game;
using TeenPatti.Network.Packets;

using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Friend;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Util.TaskManager;
using BranoVex.Interface.Views;
using TeenPatti.Friend.Event;
using TeenPatti.Lobby.Interface;
using BranoVex.Interface;

namespace TeenPatti.Friend
{
	[Singleton]
	public class ServiceJoinFriend : IServiceJoinFriend
	{
		/// <summary>
		/// Interval passed to the task manager for the lobby polling task.
		/// </summary>
		private const long LOBBY_FRIEND_JOIN_DELAY = 4000;
		
		private readonly Connection connection;
		private readonly GlobalEventDispatcher ged;
		private readonly IUnityTaskManager tm;
		private readonly IServiceFriend friendService;
		private readonly IGuiService guiService;

		/// <summary>
		/// Null whenever no polling task is running; the lobby enable and disable handlers set and
		/// clear it.
		/// </summary>
		private RepeatableTask task = null;

		[Inject]
		public ServiceJoinFriend(Connection connection, GlobalEventDispatcher ged, IUnityTaskManager tm,
			IServiceFriend friendService, IGuiService guiService)
		{
			this.connection = connection;
			this.ged = ged;
			this.tm = tm;
			this.friendService = friendService;
			this.guiService = guiService;
		}

		#region EventListener
        
        [EventListener]
        public void OnUnityStart(UnityStartEvent evn)
		{
			guiService.RegisterViewOnEnabledEvent<ControllerLobby>(() => {
				// The null check keeps repeated lobby enables from starting a second polling task.
				if(task == null)
				{
					task = tm.AddRepetableTask(() => {
						
						// Ticks while disconnected send nothing, and the callback returns true in
						// every case.
						if(connection.Connected)
						{
							RequestFriendToJoinData();
						}

						return true;
						
					}, LOBBY_FRIEND_JOIN_DELAY, true);
				}
			}, false);

			guiService.RegisterViewOnDisabledEvent<ControllerLobby>(() => {
				if(task != null)
				{
					// Cancelling the task and setting it to null lets the next lobby enable start
					// a fresh one.
					task.IsCancelled = true;
					task = null;
				}
			}, false);
		}
        
        #endregion
		
		#region PacketListener

		[PacketListener]
		public void OnGameFinished(SM_GAME_FINISHED packet)
		{
			RequestFriendToJoinData();
		}

		[PacketListener]
		public void OnFriendToJoinDataReceived(SM_FRIEND_TO_JOIN_IN_GAME packet)
		{
			// Packets naming someone who is not in the friend service raise no event.
			if(friendService.HasFriend(packet.playerId))
			{	
				BranoVex.Friend.FriendData friendData = friendService.GetFriend(packet.playerId);
				ged.BroadcastEvent(new EventFriendToJoinDataReceived{ FriendId = packet.playerId });
			}
		}

		[PacketListener]
		public void OnJoinedFailedPrivateTabe(SM_JOIN_OTHER_GAME_RESULT packet)
		{
			// Each listed failure shows the same popup title with its own message, and any other
			// result value shows nothing.
			switch(packet.result)
			{
			case JoinOtherGameResult.AT_PRIVATE_TABLE:
				ShowJoinOtherFailedMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.JoinOtherFirend_RequestFailed_PrivateTable_Message));
				break;
			case JoinOtherGameResult.INVALID_CHIPS_RANGE:
				ShowJoinOtherFailedMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.JoinOtherFriend_RequestFailed_InvalidChipsRange_Message));
				break;
			case JoinOtherGameResult.NO_ROOM_AT_TABLE:
				ShowJoinOtherFailedMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.JoinOtherFriend_RequestFailed_NoRoomAtTable_Message));
				break;
			case JoinOtherGameResult.NOT_AT_TABLE:
				ShowJoinOtherFailedMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.JoinOtherFriend_RequestFailed_NotATable_Message));
				break;
			case JoinOtherGameResult.PLAYER_OFFLINE:
				ShowJoinOtherFailedMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.JoinOtherFriend_RequestFailed_PlayerOffline_Message));
				break;
			}
		}

		private void ShowJoinOtherFailedMessage(BranoVex.Localization.ILocalizationText message)
		{
			// Uses the shared failure title and an OK button around the given message.
			guiService.ShowGenericPopup(new BranoVex.Interface.Common.PopupConfirmation.PopupCommonMessageData(
					GameDataKeyHelper.ToLocalizationText(GameDataKey.JoinOtherFriend_RequestFailed_Title),
					message,
					GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk),
					true
				), true, null, null);
		}

		#endregion

		#region IServiceFriendJoin          

		public void SendJoinFriend(long uniqueId)
		{
			// Sends the same request that the join notification's button sends.
			connection.SendPacket(new CM_JOIN_OTHER_GAME{
				playerId = uniqueId
			});
		}

		#endregion
		
		private void RequestFriendToJoinData()
		{
			// Requests go out only once the client is fully loaded, so early polls or
			// game-finished packets send nothing.
			if(connection.IsClientFullyLoaded)
			{
				connection.SendPacket(new CM_REQUEST_FRIEND_TO_PLAY_WITH_INFO());
			}
		}
	}
}
