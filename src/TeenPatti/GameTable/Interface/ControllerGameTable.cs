/*
 * Drives the Teen Patti table screen by routing server packets, events and game calls to one HUD
 * per seat and to the dealer sub-view. Server seat indices are turned into local slots relative to
 * the local player's seat, so the local player always uses slot 0, the HUD registered as "my
 * player". EventOnJoinTable must run before any seat-based call, because it sets mySeatIndex, on
 * which every index-to-slot conversion depends. Most packet and event handlers defer their UI work
 * through ExecuteWhenViewIsEnabled, so data that arrives before the view is shown is applied once
 * it is. Gifts move between seats by tweening a HUD's gift element through the shared animation
 * queue.
 */
namespace TeenPatti.GameTable.Interface {
    using System;
    using System.Linq;
    using CmnTools.Suice;
    using DG.Tweening;
    using BranoVex.Animation.Tween;
    using BranoVex.Chat;
    using BranoVex.CardGame.Model;
    using BranoVex.Data;
    using BranoVex.EventDispatcher;
    using BranoVex.EventDispatcher.Unity.UnityEventListeners;
    using BranoVex.Friend;
    using FriendData = BranoVex.Friend.FriendData;
    using BranoVex.Interface;
    using BranoVex.Interface.BackManager;
    using BranoVex.Interface.Common;
    using BranoVex.Interface.Common.GameTable;
    using BranoVex.Interface.Common.PopupConfirmation;
    using BranoVex.Interface.Views;
    using BranoVex.Network;
    using BranoVex.Network.Packets;
    using BranoVex.Player;
    using BranoVex.Util.TaskManager;
    using TeenPatti.Audio;
    using TeenPatti.Game;
    using TeenPatti.Game.Model;
    using TeenPatti.GameTable.Dealer;
    using TeenPatti.GameTable.PlayerHud;
    using TeenPatti.GameTable.PlayerSeat;
    using TeenPatti.Gift;
    using TeenPatti.HowToPlay;
    using TeenPatti.IAP;
    using TeenPatti.Interface;
    using TeenPatti.Lobby.Service;
    using TeenPatti.Network.Packets;
    using TeenPatti.PopupEditAvatar.Interface;
    using TeenPatti.PopupGameInfo.Interface;
    using TeenPatti.PopupSettings;
    using TMPro;
    using UnityEngine;
    using Teenpatti.Interface.Views;

    [Singleton]
    public class ControllerGameTable : ControllerCommonGameTable, IControllerGameTable {
        class InvalidSeatIndexException : Exception {
            public InvalidSeatIndexException () {

            }
        }
        readonly IGuiService guiService;
        readonly IServiceLobby serviceLobby;
        readonly IServiceAudio serviceAudio;
        readonly IPlayerService playerService;
        readonly IProviderPlayerHud poolHuds;
        readonly IUnityTaskManager taskManager;
        readonly IQueueAnimation animationQueue;
        readonly Connection connection;

        IControllerSubViewDealer dealer = null;
        /// <summary>
        /// Indexed by local slot, not by server seat index; slot 0 holds the local player's HUD and
        /// is filled in SetupInterface.
        /// </summary>
        IControllerSubViewPlayerHud[] playerHuds = new ControllerSubViewPlayerHud[Enum.GetValues(typeof(TypePlayer)).Length];
        readonly int totalPlayers = Enum.GetValues(typeof(TypePlayer)).Length;
        bool chatEnabled = false;
        /// <summary>
        /// Server seat index of the local player; it stays 0 until EventOnJoinTable finds the seat
        /// whose player has the local unique id.
        /// </summary>
        int mySeatIndex = 0;

        [Inject]
        public ControllerGameTable (IGuiService guiService, IProviderPlayerHud poolHuds, IQueueAnimation animationQueue, IUnityTaskManager taskManager, IServiceLobby serviceLobby, IServiceAudio serviceAudio, IPlayerService playerService) : base(guiService) {
            this.poolHuds = poolHuds;
            this.guiService = guiService;
            this.taskManager = taskManager;
            this.serviceAudio = serviceAudio;
            this.playerService = playerService;
            this.serviceLobby = serviceLobby;
            this.animationQueue = animationQueue;
        }

        protected override void SetupInterface () {
            // Slot order here has to match GetSeatNumberByIndex, which maps mySeatIndex to 0, so
            // the local player's HUD must sit at index 0.
            playerHuds [0] = poolHuds.RegisterMyPlayerHud (View, ElementsGameTable.ElementMyPlayerHud);
            playerHuds [1] = poolHuds.RegisterOpponentPlayerHud (View, ElementsGameTable.ElementOppPlayerHud0);
            playerHuds [2] = poolHuds.RegisterOpponentPlayerHud (View, ElementsGameTable.ElementOppPlayerHud1);
            playerHuds [3] = poolHuds.RegisterOpponentPlayerHud (View, ElementsGameTable.ElementOppPlayerHud2);
            playerHuds [4] = poolHuds.RegisterOpponentPlayerHud (View, ElementsGameTable.ElementOppPlayerHud3);

            dealer = new ControllerSubViewDealer (GuiService, taskManager);
            dealer.SetView (View.GetSubView (ElementsViewGameTable.DealerHud));

           // Each time the table view is enabled, the game info popup opens and a delayed task
           // closes it after 3000; the IsPopupOpen check avoids closing a popup the user has
           // already dismissed.
           guiService.RegisterViewOnEnabledEvent<ControllerGameTable> (() => {
               guiService.OpenPopup<ControllerPopupGameInfo> (null, false, false);
               taskManager.AddTask (() => {
                   if (guiService.IsPopupOpen<ControllerPopupGameInfo> ()) {
                       guiService.ClosePopup<ControllerPopupGameInfo> ();
                   }
               }, 3000);
           }, false);
        }

        protected override void OnDisabled() {
            serviceAudio.StopTurnTimerSound();
        }

        public void UpdateSideShowTime (long time) {
            foreach (IControllerSubViewPlayerHud playerHud in playerHuds) {
                playerHud.SideShowTime = time;
            }
        }

        /// <summary>
        /// gamePlayers is read by local slot position i, so it needs at least playerHuds.Length
        /// entries, ordered the same way as the HUDs.
        /// </summary>
        public void UpdateSeatedPlayers (IPlayerGameData[] gamePlayers) {
            for (int i = 0; i < playerHuds.Length; i++) {
                playerHuds [i].UpdateGamePlayer (gamePlayers [i]);
            }
        }

        /// <summary>Sets the status for all players seated and new joins</summary>
        public void UpdateStateForAllPlayers (TypePlayerStatus status) {
            Debug.Log ("Update State for all players: " + status.ToString ());
            foreach (IControllerSubViewPlayerHud playerHud in playerHuds) {
                playerHud.UpdateState (status);
            }
        }

        public void OnTipDealer (byte seatIndex, string playerName, int amount) {
            dealer.OnTipReceived (playerName, amount);
        }

        [EventListener]
        void OnPlayerBetDisplayChanged (EventPlayerBetStatus evt) {
            guiService.ExecuteWhenViewIsEnabled<ControllerGameTable> (() => {
                if (GetSeatNumberByIndex (mySeatIndex) != evt.SeatNumber) {
                    GetPlayerHud (GetSeatIndexByNumber (evt.SeatNumber)).PlayerBetStatus (evt.Status);
                }
            });
        }

        [PacketListener]
        public void EventOnJoinTable (SM_TABLE_INFO evt) {
            // Single throws unless exactly one seat belongs to the local player, so a table packet
            // without the local player, or with two matches, stops here before mySeatIndex
            // changes.
            mySeatIndex = evt.seats.Single (s => playerService.IsMyUniqueId (s.playerInfo.UniqueId)).seatIndex;

            // mySeatIndex is set at once, but the config is pushed to the HUDs only once the view
            // is enabled.
            guiService.ExecuteWhenViewIsEnabled<ControllerGameTable> (() => {
                foreach (IControllerSubViewPlayerHud playerHud in playerHuds) {
                    playerHud.GameConfig = evt.config;
                }
            });
        }

        [PacketListener]
        public void OnGameConfigUpdated (SM_GAME_CONFIG_UPDATE packet) {
            guiService.ExecuteWhenViewIsEnabled<ControllerGameTable> (() => {
                foreach (IControllerSubViewPlayerHud playerHud in playerHuds) {
                    playerHud.GameConfig = packet.config;
                }
            });
        }

        [EventListener]
        public void OnRecievedChatMessage (EventChatMessage chat) {
            if (chat.Message.SeatIndex != mySeatIndex) {
                DisplayChatMessage (chat);
            }
        }

        public void DisplayChatMessage (EventChatMessage chat) {
            GetPlayerHud (chat.Message.SeatIndex).DisplayChatMessage (chat.Message);
        }

        public void UpdateStateForPlayer (TypePlayerStatus status, int seatIndex) {
            Debug.Log ("Update State for player " + status.ToString () + " with seat index: " + seatIndex);
            GetPlayerHud (seatIndex).UpdateState (status);
        }

        /// <summary>Notify seated players for their respective turn</summary>
        public void StartTurn(int seatIndex, ActiveTurnSettings activeTurnSettings) {
            GetPlayerHud(seatIndex).StartTurn(activeTurnSettings);
        }

        /// <summary>Starts the time progress ring for the specific players on their respective turn</summary>
        public void StartTimerForPlayer (int seatIndex, long remainingTime, long totalTime) {
            // Clearing first means a restarted timer replaces the running one rather than running
            // alongside it.
            GetPlayerHud (seatIndex).ClearTimer ();
            GetPlayerHud (seatIndex).StartTimer (remainingTime, totalTime);
        }

        /// <summary>Displays the invite friend panel in the first unoccupied seat</summary>
        public void DisplayInviteOnFirstEmptySeat (FriendData fd) {
            foreach (IControllerSubViewPlayerHud playerHud in playerHuds) {
                if (!playerHud.IsSeated () && !playerHud.IsDisplayingInvite ()) {
                    playerHud.ShowInviteFriendUI (fd);
                    break;
                }
            }
        }

        public void ShowWinnerCards (int seatIndex) {
            IControllerSubViewPlayerHud playerHud = GetPlayerHud (seatIndex);
            playerHud.PotWinner ();
        }

        public void ShowLoserCards (int seatIndex) {
            IControllerSubViewPlayerHud playerHud = GetPlayerHud (seatIndex);
            playerHud.PotLoser ();
        }

        public void SetAllPlayerBetStatus (bool enabled) {
            foreach (IControllerSubViewPlayerHud playerHud in playerHuds) {
                if (playerHud.IsSeated ()) {
                    playerHud.PlayerBetStatus (enabled);
                }
            }
        }

        public void EnableSideShow () {
            GetPlayerHud (mySeatIndex).EnableSideShow ();
        }

        public void PlayerTimedOut (int seatIndex) {
            GetPlayerHud (seatIndex).TimedOut ();
        }

        public void StopTimerForPlayer (int seatIndex) {
            GetPlayerHud (seatIndex).ClearTimer ();
        }

        /// <summary>
        /// Takes a server seat index and returns the HUD at its local slot; a negative index throws
        /// InvalidSeatIndexException.
        /// </summary>
        IControllerSubViewPlayerHud GetPlayerHud (int seatIndex) {
            if(seatIndex < 0 || seatIndex > Enum.GetValues(typeof(TypePlayer)).Length) {
                throw new InvalidSeatIndexException();
            }

            return playerHuds[GetSeatNumberByIndex(seatIndex)];
        }

        public void SetSideShowCards (int seatIndex, ICard[] cards) {
            GetPlayerHud (seatIndex).SetSideShowCards (cards);
        }

        public void ShowSideShowWinner (int seatIndex) {
            GetPlayerHud (seatIndex).SideShowWinner ();
        }

        public void ShowSideShowLoser (int seatIndex) {
            GetPlayerHud (seatIndex).SideShowLoser ();
        }

        public void SetPlayerCards (int seatIndex, ICard[] cards) {
            GetPlayerHud (seatIndex).SetCards (cards);
        }

        public void SetMyPlayerCards (ICard[] cards) {
            GetPlayerHud (mySeatIndex).SetCards (cards);
        }

        /// <summary>
        /// Inverse of GetSeatNumberByIndex: turns a local slot back into a server seat index. With
        /// totalPlayers 5 and mySeatIndex 3, slot 3 gives (3 + 3) % 5 = 1.
        /// </summary>
        int GetSeatIndexByNumber (int seatNumber) {
            return (seatNumber + mySeatIndex) % totalPlayers;
        }

        /// <summary>
        /// Rotates server seat indices so that mySeatIndex becomes slot 0; adding totalPlayers
        /// keeps the left side non-negative before the modulo. With totalPlayers 5 and mySeatIndex
        /// 3, index 1 gives (1 - 3 + 5) % 5 = 3.
        /// </summary>
        public int GetSeatNumberByIndex (int seatIndex) {
            return (seatIndex - mySeatIndex + totalPlayers) % totalPlayers;
        }

        public void ClearGameTable () {
            UpdateStateForAllPlayers (TypePlayerStatus.WAITING_FOR_NEXT_ROUND);
        }

        public void ShowMyPlayerRewars(GameRewardType gameRewardType) {
            // Slot 0 is used directly because it always holds the local player's HUD.
            playerHuds[0].ShowRewardInfo(gameRewardType);
        }

        public void SetGiftOnPlayer(IGiftData gift, int seatId, int giftDuration) {
            IControllerSubViewPlayerHud playerHud = GetPlayerHud (seatId);
            Debug.Log ("#gift SeatId: " + seatId + " SeatNumber:" + GetSeatNumberByIndex (seatId) + " Gift: " + gift.GetSpriteName ());

            // The gift element is reset to its HUD's origin, since TweenGift may have left it at
            // another global position.
            playerHud.GetGiftElement ().SetLocalPosition (Vector3.zero);
            playerHud.SetGift (gift.GetSpriteName ());
            playerHud.EnableGiftElement(true);
            // giftDuration is multiplied by 1000 before it is passed on, so 5 becomes 5000.
            playerHud.DisableGift (giftDuration * 1000);
        }

        public void DisableGift(int seatId) {
            IControllerSubViewPlayerHud playerHud = GetPlayerHud (seatId);
            Debug.Log ("#gift disable SeatId: " + seatId + " SeatNumber:" + GetSeatNumberByIndex (seatId));

            if (playerHud != null) {
                playerHud.EnableGiftElement (false);
            } else {
                Debug.LogWarning ("Null playerHud for seatId " + seatId);
            }
        }

        public void SendGiftToPlayer(IGiftData gift, int fromSeatId, int toSeatId, int giftDuration) {
            // The whole gift sequence waits until the table view is enabled, so a gift received
            // while the view is hidden still plays later.
            GuiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(() => {
                Debug.Log("#gift sending from: " + fromSeatId + " to: " + toSeatId);
                // fromPlayerHud is looked up with toSeatId, so it holds the receiving HUD;
                // toPlayerHud is looked up with fromSeatId and holds the sender's HUD.
                IControllerSubViewPlayerHud fromPlayerHud = GetPlayerHud(toSeatId);
                IControllerSubViewPlayerHud toPlayerHud = GetPlayerHud(fromSeatId);

                // A gift sent to oneself needs no flight: it is placed and animated in place on
                // that seat.
                if (fromSeatId == toSeatId) {
                    SetGiftOnPlayer(gift, toSeatId, giftDuration);
                    fromPlayerHud.NewGiftAnimation();
                } else {
                    fromPlayerHud.SetGift(gift.GetSpriteName());

                    IGuiElement from = toPlayerHud.GetGiftElement();
                    IGuiElement to = fromPlayerHud.GetGiftElement();

                    // The receiver's gift element is moved to the sender's gift position and
                    // tweened back home, and the receiver's new-gift animation plays once it
                    // arrives.
                    TweenGift(from, to, fromPlayerHud.NewGiftAnimation);
                    fromPlayerHud.DisableGift(giftDuration * 1000);
                }
            });
        }

        void TweenGift (IGuiElement tweenFrom, IGuiElement tweenTo, Action onComplete = null) {
            // The moving element jumps to the source's global position first, so that tweening its
            // local position to zero draws it across the table to its own HUD.
            tweenTo.SetGlobalPosition(tweenFrom.GetGlobalPosition());
            
            ITween tween = tweenTo.Tween (2f)
                .TweenLocalPosition (
                    Vector3.zero
                )
                .SetActionOnStart (() => {
                    tweenTo.SetActive (true);
                })
                .AddCompletionHandlerAction (onComplete);

            // The 2-second tween is handed to the animation queue instead of being started here.
            animationQueue.Add (tween);
        }

        public void OnBackButtonPressed () {
            PopupCommonConfirmationData data = new PopupCommonConfirmationData (
                GameDataKeyHelper.ToLocalizationText (GameDataKey.ViewGameTable_LeaveGame_Title),
                GameDataKeyHelper.ToLocalizationText (GameDataKey.ViewGameTable_LeaveGame_Message),
                GameDataKeyHelper.ToLocalizationText (GameDataKey.ButtonYes),
                GameDataKeyHelper.ToLocalizationText (GameDataKey.ButtonNo)
            );

            // A Yes answer calls serviceLobby.LeaveGame directly; No does nothing.
            guiService.ShowConfirmationPopup (data, serviceLobby.LeaveGame, true);
        }

        [EventListener]
        public void OnApplicationPause (UnityApplicationPauseEvent evt) {
            // Only the resume half of the pause event is handled, and only while the table view is
            // open.
            if (!evt.IsPaused) {
                if (guiService.IsViewOpen<ControllerGameTable> ()) {
                    // On resume, the main camera is enabled again if the table view is open.
                    Camera mainCamera = Camera.main;
                    if (mainCamera != null) {
                        mainCamera.enabled = true;
                    }
                }
            }
        }

        public override Enum GetViewName() {
            return SceneNames.ViewGameTable;
        }
    }
}
