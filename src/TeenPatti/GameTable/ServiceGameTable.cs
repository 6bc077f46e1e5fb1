/*
 * Keeps the client's picture of one game table in step with server packets. Seats arrive as server
 * seat indexes but are stored in gamePlayers by seat number, a rotation that puts the local player
 * at number 0, so GetSeatNumberByIndex and its inverse in CreateGamePlayers must agree.
 * SM_TABLE_INFO builds the seat array and has to come first; until then Dealer, GameConfig and
 * CheckGamePlayers throw, and the seat lookups fail on the null array. Later seat, chip, state and
 * reconnect packets update that array, and most view changes are queued through
 * ExecuteWhenViewIsEnabled so they run only once the table view is up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using TeenPatti.Game.Model;
using TeenPatti.Gift;
using TeenPatti.GameTable.Interface;
using TeenPatti.GameTable.PlayerSeat;
using TeenPatti.Network.Packets;
using TeenPatti.Player;
using TeenPatti.Server.Config;
using TeenPatti.Table;
using BranoVex.Analytics;
using BranoVex.CommonInterface;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Friend;
using BranoVex.Friend.Event;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.NetworkPackets.Packets;
using BranoVex.Player;
using BranoVex.Player.Events;
using BranoVex.Request;
using BranoVex.State;
using BranoVex.Util;
using BranoVex.Util.Extension;
using BranoVex.Util.TaskManager;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace TeenPatti.GameTable
{
	[Singleton]
	public class ServiceGameTable : IServiceGameTable
	{
		/// <summary>
		/// Thrown by CheckGamePlayers when seat data is read before any table info packet has built
		/// gamePlayers.
		/// </summary>
		private class GamePlayersNotInstantiatedException : Exception
		{
			public GamePlayersNotInstantiatedException()
			{
			}
		}

		private class SeatIndexesDoNotExistException : Exception
		{
			public SeatIndexesDoNotExistException()
			{
			}
		}

		private readonly IGuiService guiService;

		private readonly IServiceGift serviceGift;

		private readonly IServiceFriend serviceFriend;

		private readonly IPlayerService playerService;

		private readonly IPlayerService servicePlayer;

		private readonly IUnityTaskManager taskManager;

		private readonly IManagerPlayerData managerPlayer;

		private readonly IAnalyticsService analyticsService;

		private readonly IServiceGameRequest serviceGameRequest;

		private readonly IControllerGiftShop controllerGiftShop;

		private readonly IControllerGameTable controllerGameTable;

		private readonly IControllerCardTable controllerCardTable;

		private readonly IConnection connection;

		/// <summary>
		/// Seat count of the table, taken as the number of TypePlayer values; it is the modulus for
		/// every conversion between server seat index and seat number.
		/// </summary>
		private readonly int totalPlayers = Enum.GetValues(typeof(TypePlayer)).Length;

		private DealerPacketData dealer;

		/// <summary>
		/// Static, so one config is shared by every instance; it is set through GameConfig from
		/// table info and config update packets.
		/// </summary>
		public static ITeenPattiGameConfig gameConfig;

		/// <summary>
		/// Indexed by seat number, not server seat index: slot 0 holds the local player and free
		/// seats hold empty PlayerGameData placeholders. Null until the first table info packet.
		/// </summary>
		private IPlayerGameData[] gamePlayers;

		/// <summary>
		/// Server seat index of the local player, found in CreateGamePlayers; it is the rotation
		/// offset for all seat numbers.
		/// </summary>
		private int myPlayerSeatIndex;

		/// <summary>
		/// 0 when the client is not at a table; OnPlayerTimedOut resets it to 0.
		/// </summary>
		private long tableId = 0L;

		private string tableName;

		private TableState tableState;

		private bool isSNG;

		private global::TeenPatti.Game.TeenPattiGameType currentGameType;

		/// <summary>
		/// One-shot callback run by OnGameStateUpdated when a lobby game state arrives, then
		/// cleared.
		/// </summary>
		private Action OnLoadedLobby = null;

		private bool isEmptyPoppupShown = false;

		/// <summary>
		/// Marked completed once a table info packet has been applied.
		/// </summary>
		private readonly LoadingStatus loadingStatus = new LoadingStatus("GAME_TABLE_STATUS");

		private readonly global::BranoVex.Interface.Common.PopupConfirmation.PopupCommonConfirmationData emptyPopup = new global::BranoVex.Interface.Common.PopupConfirmation.PopupCommonConfirmationData(GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewGameTable_JoinAnotherTable_Title), GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewGameTable_JoinAnotherTable_Message), GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonYes), GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonNo));

		/// <summary>
		/// Reading throws GamePlayersNotInstantiatedException until table info has built the seats,
		/// even though the dealer value does not depend on them.
		/// </summary>
		public DealerPacketData Dealer
		{
			get
			{
				CheckGamePlayers();
				return dealer;
			}
			private set
			{
				dealer = value;
			}
		}

		/// <summary>
		/// Same guard as Dealer; the backing field is the static gameConfig.
		/// </summary>
		public ITeenPattiGameConfig GameConfig
		{
			get
			{
				CheckGamePlayers();
				return gameConfig;
			}
			private set
			{
				gameConfig = value;
			}
		}

		public int MyPlayerSeatIndex => myPlayerSeatIndex;

		public ActiveGameStats ActiveGameStats { get; private set; }

		public bool IsReconnectedGame { private get; set; }

		public long TableId => tableId;

		[Inject]
		public ServiceGameTable(global::BranoVex.Interface.IGuiService guiService, global::TeenPatti.GameTable.Interface.IControllerGameTable controllerGameTable, global::TeenPatti.Gift.IServiceGift serviceGift, global::TeenPatti.Player.IManagerPlayerData managerPlayer, global::BranoVex.Player.IPlayerService playerService, global::TeenPatti.Gift.IControllerGiftShop controllerGiftShop, global::TeenPatti.GameTable.Interface.IControllerCardTable controllerCardTable, global::BranoVex.Friend.IServiceFriend serviceFriend, global::BranoVex.Util.TaskManager.IUnityTaskManager taskManager, global::BranoVex.Request.IServiceGameRequest serviceGameRequest, global::BranoVex.Analytics.IAnalyticsService analyticsService, global::BranoVex.Player.IPlayerService servicePlayer, global::BranoVex.Network.IConnection connection)
		{
			this.guiService = guiService;
			this.serviceGift = serviceGift;
			this.serviceFriend = serviceFriend;
			this.playerService = playerService;
			this.taskManager = taskManager;
			this.serviceGameRequest = serviceGameRequest;
			this.analyticsService = analyticsService;
			this.servicePlayer = servicePlayer;
			this.connection = connection;
			this.managerPlayer = managerPlayer;
			this.controllerGiftShop = controllerGiftShop;
			this.controllerCardTable = controllerCardTable;
			this.controllerGameTable = controllerGameTable;
			ActiveGameStats = new ActiveGameStats();
		}

		/// <summary>
		/// Order matters: isSNG must be set before CreateGamePlayers, which copies it into every
		/// seat, and the seats must exist before the status and waiting checks read them. With
		/// exactly one occupied seat the table waits for players; otherwise every seat is shown
		/// waiting for the next round. Game stats restart for the new table.
		/// </summary>
		[PacketListener]
		public void OnTableInfoPacket(SM_TABLE_INFO packet)
		{
			Debug.Log("#seat number: " + packet.seats.Count());
			tableId = packet.id;
			Dealer = packet.dealer;
			tableName = packet.name;
			GameConfig = packet.config;
			tableState = packet.tableState;
			isSNG = packet.sngTemplateId > 0;
			CreateGamePlayers(packet.seats);
			UpdateSeatedPlayerStatus();
			if (HasOnePlayerSeated())
			{
				CheckIfGameTableEmpty();
				CheckWaitingForPlayers();
			}
			else
			{
				CheckWaitingForNextRound();
			}
			loadingStatus.Progress = LoadingStatus.COMPLETED_PROGRESS;
			ActiveGameStats = new ActiveGameStats();
		}

		[PacketListener]
		public void EventOnPlayerChipsUpdated(SM_PLAYER_AT_TABLE_CHIPS_UPDATED packet)
		{
			// In SNG the local player's table stack is updated rather than the profile chips;
			// every other seat, and the local player outside SNG, gets Chips updated instead.
			guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(delegate
			{
				if (isSNG && IsMyPlayer(packet.seatId))
				{
					Debug.Log("#chips Update chips at table for my player: " + packet.chips);
					GetGamePlayerByIndex(packet.seatId).PlayerInfo.TableChips.Data = packet.chips;
				}
				else
				{
					Debug.Log("#chips Update chips at table for seat:" + packet.seatId + " chips: " + packet.chips);
					GetGamePlayerByIndex(packet.seatId).PlayerInfo.Chips.Data = packet.chips;
				}
			});
		}

		[PacketListener]
		public void OnTableInfoUpdatedPacket(SM_TABLE_UPDATE_INFO packet)
		{
			// Throws if no table info has been applied yet.
			CheckGamePlayers();
			tableState = packet.tableState;
			CheckForNewGameCountdown();
			// The waiting state is applied after a delay of 3000 through the task manager, and
			// without the waiting message shown on first join.
			CheckWaitingForPlayers(3000L, isShowWaitingMessage: false);
		}

		[PacketListener]
		public void OnPlayerTimedOut(SM_REMOVED_FROM_TABLE_TIMEDOUT timedOut)
		{
			// Packets for any table other than the current one are ignored.
			if (tableId == timedOut.tableId)
			{
				tableId = 0L;
				controllerCardTable.ClearTable();
				controllerGameTable.ClearGameTable();
			}
		}

		[PacketListener]
		public void OnRemoveTableSeatPacket(SM_REMOVE_TABLE_SEAT packet)
		{
			OnPlayerLeftTable(packet.seatIndex);
		}

		[PacketListener]
		public void OnNewTableSeatPacket(SM_NEW_TABLE_SEAT packet)
		{
			CheckGamePlayers();
			// The local player's own seat was already placed from table info, so only other
			// players are added; the join message is shown in both cases.
			if (!IsMyPlayer(packet.tableSeat.seatIndex))
			{
				Debug.Log("#seat NEW_SEAT: " + packet.tableSeat.displayName);
				AddGamePlayers(packet.tableSeat);
				UpdateSeatedPlayerStatus();
				UpdateWaitingState(packet.tableSeat.seatIndex);
			}
			controllerCardTable.ShowTableMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.TableMessage_JoinsTable, packet.tableSeat.displayName));
		}

		public bool IsMyPlayer(byte seatIndex)
		{
			// Relies on slot 0 being the local player's seat number.
			return gamePlayers[0].SeatIndex == seatIndex;
		}

		[PacketListener]
		private void OnGameConfigUpdatedPacket(SM_GAME_CONFIG_UPDATE packet)
		{
			GameConfig = packet.config;
		}

		[PacketListener]
		public void OnGameStart(SM_GAME_START gameStart)
		{
			currentGameType = gameStart.gameType;
		}

		[PacketListener]
		public void OnGameReconnect(SM_FULL_GAME_STATE gameInfo)
		{
			currentGameType = gameInfo.gameType;
			// Deferred until the table view is enabled; the table is cleared first, then each
			// gamer's seen, folded and last-bet state is restored and the status is pushed to the
			// view.
			guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(delegate
			{
				controllerGameTable.ClearGameTable();
				foreach (IGamerInfo gamer in gameInfo.Gamers)
				{
					byte seatId = gamer.SeatId;
					IPlayerGameData gamePlayerByIndex = GetGamePlayerByIndex(seatId);
					gamePlayerByIndex.IsSeen = gamer.Seen;
					gamePlayerByIndex.IsFolded = gamer.Folded;
					gamePlayerByIndex.LastBet = gamer.MaxBet;
					gamePlayerByIndex.IsSNG = isSNG;
					TypePlayerStatus typePlayerStatus = GamerStatusExtension.ToTypePlayerStatus(gamer.Status);
					// A local player who is only watching is shown as blind.
					if (IsMyPlayer(gamer.SeatId) && gamer.Status == global::TeenPatti.Game.Model.GamerStatus.WATCHING)
					{
						typePlayerStatus = TypePlayerStatus.BLIND;
					}
					controllerGameTable.UpdateStateForPlayer(typePlayerStatus, gamer.SeatId);
					Debug.Log("#player SeatId: " + gamer.SeatId + " ,SeatNumber: " + GetSeatNumberByIndex(gamer.SeatId) + " ,Status: " + typePlayerStatus + " ,Balance: " + gamePlayerByIndex.PlayerInfo.Chips.Data.IndianCommaFormat());
				}
				controllerGameTable.UpdateSeatedPlayers(gamePlayers);
			});
		}

		[EventListener]
		public void OnFriendStatusChanged(EventReceivedFriendStatusPacket evnt)
		{
			// Only friends who are online and not already at a table are offered for an invite.
			if (evnt.IsOnline && !evnt.IsAtTable)
			{
				DisplayFriendToInvite(evnt.FriendId);
			}
		}

		[PacketListener]
		public void OnAnotherPlayerJoinedTable(SM_NEW_TABLE_SEAT packet)
		{
			if (isEmptyPoppupShown)
			{
				guiService.ClosePopup<global::BranoVex.Interface.Common.PopupConfirmation.ControllerCommonPopupConfirmation>();
			}
		}

		private void CheckIfGameTableEmpty()
		{
		}

		[PacketListener]
		private void OnGameStateUpdated(SM_GAME_STATE_UPDATE packet)
		{
			// The pending callback runs once: it is cleared right after so later lobby updates do
			// nothing.
			if (packet.gameState == GameState.LOBBY && OnLoadedLobby != null)
			{
				OnLoadedLobby();
				OnLoadedLobby = null;
			}
		}

		private void LeaveAndReenterGame()
		{
			connection.SendPacket(new CM_LEAVE_TABLE
			{
				tableId = tableId
			});
			// The join request waits here until a lobby game state arrives. It reuses the last
			// game type and the limit flag of the current config, and opens an endless loading
			// view that closes every other view.
			OnLoadedLobby = delegate
			{
				connection.SendPacket(new CM_REQUEST_JOIN_GAME
				{
					gameType = currentGameType,
					limitTable = GameConfig.IsLimited
				});
				guiService.OpenView<global::BranoVex.CommonInterface.ControllerCommonLoading>(delegate(global::BranoVex.CommonInterface.ControllerCommonLoading loadingInterface)
				{
					loadingInterface.LoadingBar = true;
					loadingInterface.SetLoadingStatus(new global::BranoVex.Util.LoadingStatus("INFINITE_LOADING_STATUS"));
				}, closeOthers: true);
			};
		}

		public void ResetAllPlayersData()
		{
			CheckGamePlayers();
			foreach (IPlayerGameData gamePlayerData in gamePlayers)
			{
				gamePlayerData.ResetPlayerData();
			}
		}

		private void OnPlayerLeftTable(byte seatIndex)
		{
			CheckGamePlayers();
			// For the local player only the session summary goes to analytics; the seat data stays
			// in place.
			if (seatIndex != myPlayerSeatIndex)
			{
				controllerCardTable.DisableCardsInFrontOfPlayer(controllerGameTable.GetSeatNumberByIndex(seatIndex));
				// The name is read before RemoveGamePlayers replaces the seat entry with an empty
				// placeholder.
				controllerCardTable.ShowTableMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.TableMessage_LeaveTable, GetGamePlayerByIndex(seatIndex).PlayerInfo.DisplayName));
				RemoveGamePlayers(seatIndex);
				UpdateSeatedPlayerStatus();
				CheckIfGameTableEmpty();
			}
			else
			{
				analyticsService.ReportGameSessionSummary(ActiveGameStats.GetGameSummaryAttributes());
			}
		}

		private void CreateGamePlayers(IEnumerable<TableSeatPacketData> seats)
		{
			// Slot 0 is left null here and filled by AddGamePlayers with the local player; Single
			// throws unless exactly one seat belongs to the local player.
			gamePlayers = new IPlayerGameData[totalPlayers];
			myPlayerSeatIndex = seats.Single((TableSeatPacketData s) => playerService.IsMyUniqueId(s.playerInfo.UniqueId)).seatIndex;
			for (int i = 1; i < gamePlayers.Length; i++)
			{
				// Seat number i maps back to server index (i + myPlayerSeatIndex) % totalPlayers;
				// e.g. with 5 seats and my index 3, number 3 is index 1, matching
				// GetSeatNumberByIndex(1) = (1 - 3 + 5) % 5 = 3.
				IPlayerGameData playerGameData = gamePlayers[i] = new PlayerGameData((byte)((i + myPlayerSeatIndex) % totalPlayers), i);
				playerGameData.IsSNG = isSNG;
			}
			AddGamePlayers(seats.ToArray());
		}

		private void AddGamePlayers(params TableSeatPacketData[] seats)
		{
			foreach (TableSeatPacketData tableSeatPacketData in seats)
			{
				byte seatIndex = tableSeatPacketData.seatIndex;
				bool isMyPlayer = seatIndex == myPlayerSeatIndex;
				global::BranoVex.Player.IPlayerData playerData;
				// The local player reuses the existing MyPlayerData and only takes its table chips
				// from the packet; any other seat gets a new player data object built from the
				// seat's info, stats and user id.
				if (isMyPlayer)
				{
					playerData = servicePlayer.MyPlayerData;
				}
				else
				{
					playerData = managerPlayer.Instantiate(tableSeatPacketData.playerInfo, tableSeatPacketData.playerStats, tableSeatPacketData.facebookUserId);
				}
				if (isMyPlayer)
				{
					servicePlayer.MyPlayerData.PlayerInfo.TableChips.Data = tableSeatPacketData.playerInfo.Chips;
				}
				// Overwrites whatever placeholder sat at that seat number.
				IPlayerGameData gamePlayer = gamePlayers[GetSeatNumberByIndex(seatIndex)] = new PlayerGameData(playerData, seatIndex, GetSeatNumberByIndex(seatIndex));
				gamePlayer.IsSNG = isSNG;
				Debug.Log("#gift AddGamePlayer SeatId: " + seatIndex + " SeatNumber: " + GetSeatNumberByIndex(seatIndex) + ", Name: " + gamePlayer.PlayerInfo.DisplayName.Data + ", ProfileChips: " + gamePlayer.PlayerInfo.Chips.Data + ", TableChips: " + playerData.PlayerInfo.Chips.Data);
				controllerGiftShop.AddActivePlayer(seatIndex);
				// A valid gift is shown with its remaining duration; otherwise the seat's gift
				// display is disabled.
				if (serviceGift.IsValidGift(tableSeatPacketData.gift))
				{
					serviceGift.SetGift(seatIndex, tableSeatPacketData.gift.giftId, tableSeatPacketData.gift.durationLeft);
				}
				else
				{
					controllerGameTable.DisableGift(seatIndex);
				}
			}
		}

		private void RemoveGamePlayers(params byte[] seatIndexes)
		{
			List<byte> indexes = seatIndexes.ToList();
			if (indexes.TrueForAll((byte index) => gamePlayers.Where((IPlayerGameData player) => !player.IsEmpty && player.SeatIndex == index) != null))
			{
				foreach (byte b in seatIndexes)
				{
					// The seat keeps its server index and seat number but becomes an empty
					// placeholder, and the player is dropped from the gift shop's active list.
					PlayerGameData playerGameData = new PlayerGameData(gamePlayers[GetSeatNumberByIndex(b)].SeatIndex, GetSeatNumberByIndex(b));
					playerGameData.IsSNG = isSNG;
					gamePlayers[GetSeatNumberByIndex(b)] = playerGameData;
					controllerGiftShop.RemovePlayer(b);
				}
			}
			else
			{
				throw new SeatIndexesDoNotExistException();
			}
		}

		private void UpdateWaitingState(byte seatIndex)
		{
			guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(delegate
			{
				controllerGameTable.UpdateStateForPlayer(TypePlayerStatus.WAITING_FOR_NEXT_ROUND, seatIndex);
			});
		}

		private void CheckWaitingForNextRound()
		{
			guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(delegate
			{
				controllerGameTable.UpdateStateForAllPlayers(TypePlayerStatus.WAITING_FOR_NEXT_ROUND);
			});
		}

		private void CheckWaitingForPlayers(long updateStateAfter = 0L, bool isShowWaitingMessage = true)
		{
			guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(delegate
			{
				// The table state is checked when the deferred action runs, not when it is queued.
				if (tableState == TableState.WAITING_FOR_PLAYERS)
				{
					if (isShowWaitingMessage)
					{
						controllerCardTable.ShowTableMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.GameTable_Message_Waiting));
					}
					// Delayed by updateStateAfter, which is 0 by default.
					taskManager.AddTask(delegate
					{
						controllerGameTable.UpdateStateForAllPlayers(TypePlayerStatus.WAITING_FOR_PLAYERS);
					}, updateStateAfter);
				}
			});
		}

		private bool HasOnePlayerSeated()
		{
			// True when exactly one seat is occupied, for example only the local player's.
			return gamePlayers.Count((IPlayerGameData p) => !p.IsEmpty) == 1;
		}

		public int GetSeatNumberByIndex(int seatIndex)
		{
			// Adding totalPlayers keeps the value non-negative before the modulo; e.g. 5 seats, my
			// index 3: index 1 gives (1 - 3 + 5) % 5 = 3, and index 3 gives 0.
			return (seatIndex - myPlayerSeatIndex + totalPlayers) % totalPlayers;
		}

		private void UpdateSeatedPlayerStatus()
		{
			guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(delegate
			{
				controllerGameTable.UpdateSeatedPlayers(gamePlayers);
			});
		}

		private void CheckGamePlayers()
		{
			if (gamePlayers == null)
			{
				throw new GamePlayersNotInstantiatedException();
			}
		}

		private void CheckForNewGameCountdown()
		{
			guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(delegate
			{
				if (tableState == TableState.STARTING_GAME)
				{
					controllerCardTable.ShowNewGameCountdown();
				}
			});
		}

		public IPlayerGameData GetGamePlayerByIndex(byte seatIndex)
		{
			// Takes a server seat index and rotates it to the array slot.
			return gamePlayers[GetSeatNumberByIndex(seatIndex)];
		}

		public IPlayerGameData GetGamePlayerByNumber(int seatNumber)
		{
			// Takes a seat number, which is the array slot itself, with no conversion or range
			// check.
			return gamePlayers[seatNumber];
		}

		private bool IsAllSeatsEmpty()
		{
			// True when every seat other than the local player's is empty.
			return gamePlayers.Where((IPlayerGameData c) => c.SeatIndex != myPlayerSeatIndex).ToList().TrueForAll((IPlayerGameData p) => p.IsEmpty == true);
		}

		private void DisplayFriendToInvite(long friendId)
		{
			// Friend status can arrive before any table info or while the table view is closed, so
			// both are checked before an invite is shown on a free seat.
			if (controllerGameTable.Enabled && gamePlayers != null && serviceFriend.HasFriend(friendId))
			{
				BranoVex.Friend.FriendData friend = serviceFriend.GetFriend(friendId);
				controllerGameTable.DisplayInviteOnFirstEmptySeat(friend);
			}
		}
	}
}
