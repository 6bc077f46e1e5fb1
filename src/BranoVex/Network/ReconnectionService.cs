/*
 * Keeps the client connected to the game server by watching the connection every fixed update and
 * running a retry loop when it drops. DetectDisconnection compares the stored connected flag with
 * connection.Connected and, on a drop, calls TryToReconnect. TryToReconnect schedules
 * ReconnectionTask to repeat every 2000 ms until the connection is up, reconnection is blocked or
 * the app is paused. A server close packet picks a popup by its reason and blocks reconnection;
 * only the SERVER_RESTART case lifts the block, after 5000 ms. While retrying, a delayed
 * reconnecting popup is queued, and in the OFFLINE game state a later check logs the player out if
 * the client is still not connected.
 */
using System;
using CmnTools.Suice;
using BranoVex.Auth;
using BranoVex.Config;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.GameState;
using BranoVex.Interface;
using BranoVex.Interface.Common.Notifications;
using BranoVex.Interface.Common.Popup;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using BranoVex.Network.Event;
using BranoVex.Network.Packets;
using BranoVex.State;
using BranoVex.Util.TaskManager;
using UnityEngine;

namespace BranoVex.Network
{
    [Singleton]
    public class ReconnectionService
    {
        [Inject]
        public ReconnectionService(IUnityTaskManager taskManager, IGuiService guiService,Connection connection
                                    , PacketReceivedService packetReceivedService, IGlobalEventDispatcher eventDispatcher, 
                                    IServiceGameState serviceGameState, IServiceLogin serviceLogin, ServiceConnection serviceConnection)
        {
            this.taskManager = taskManager;
            this.guiService = guiService;
            this.connection = connection;
            this.packetReceivedService = packetReceivedService;
            this.eventDispatcher = eventDispatcher;
            this.serviceGameState = serviceGameState;
            this.serviceLogin = serviceLogin;
            this.serviceConnection = serviceConnection;
        }

        /// <summary>
        /// Passed to AddRepetableTask along with ReconnectionTask, so reconnection attempts are
        /// spaced this many milliseconds apart.
        /// </summary>
        private const int ATTEMPT_TO_RECONNECT_TIMEOUT_MS = 2000;
        /// <summary>
        /// Wait between queuing a reconnecting popup and ShowReconnectionMessage actually running.
        /// ShowReconnectionMessage rechecks the connection, so a reconnect within this window shows
        /// nothing.
        /// </summary>
        private const long RECONNECTING_POPUP_DELAY = 8000;
        private const long SERVER_UPDATING_RECONNECT_DELAY = 30000;
        /// <summary>
        /// Wait after the offline reconnecting popup before ShowCommonLoginScreen decides whether
        /// to log out; the value also appears in its log line.
        /// </summary>
        private const long SHOW_LOGIN_SCREEN_AFTER_RECONNECTING_MESSAGE = 10000;
        /// <summary>
        /// Set on the first detected connection; until then OnApplicationPause ignores pause events
        /// entirely.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Last connection state seen by DetectDisconnection. Its mismatch with
        /// connection.Connected drives OnJustConnected and OnJustDisconnected, and pause or quit
        /// clear it when they disconnect.
        /// </summary>
        private bool connected = false;
        private bool paused = false;
        /// <summary>
        /// True while the repeating ReconnectionTask is scheduled, so TryToReconnect will not add a
        /// second one. ReconnectionTask rewrites it on every run and returns it as the task result.
        /// </summary>
        private bool isReconnecting = false;
        private bool isUpdatingServer = false;
        /// <summary>
        /// Set while the startup reachability check is polling; it keeps the no-internet popup from
        /// being shown again and stops ShowReconnectionMessage from showing anything.
        /// </summary>
        private bool onStartReconnecting = false;
        /// <summary>
        /// When true, ReconnectionTask ends the loop and OnJustDisconnected does not start a new
        /// one. It is set by server close packets or by any caller of SetConnectionBlocked.
        /// </summary>
        public bool IsReconnectBlocked { get; private set; }
        private bool isNotificationPending = false;
        /// <summary>
        /// Driven by EventShowConnectionNotificationStatus and cleared while logout runs;
        /// ResetReconnectingState sets it back to true.
        /// </summary>
        private bool canShowNotification = true;

        //services
        private readonly Connection connection;
        private readonly IGuiService guiService;
        private readonly IServiceLogin serviceLogin;
        private readonly IUnityTaskManager taskManager;
        private readonly IServiceGameState serviceGameState;
        private readonly IGlobalEventDispatcher eventDispatcher;
        private readonly PacketReceivedService packetReceivedService;
        /// <summary>
        /// Last popup controller handed back by ShowConnectionInfoPopup; it stays null until one is
        /// shown, and OnJustConnected uses that null to skip the reset.
        /// </summary>
        private ControllerCommonPopupMessage reconnectionPopup;
        private readonly ServiceConnection serviceConnection;

        /// <summary>
        /// Every branch shows a popup chosen by the close reason and then blocks reconnection, so
        /// the running retry loop ends on its next run.
        /// </summary>
        [PacketListener]
        private void OnConnectionClosedByServer(TeenPatti.Network.Packets.SM_CONNECTION_CLOSED packet)
        {
            if (packet.reason == ConnectionCloseReason.SERVER_RESTART)
            {
                guiService.ShowGenericPopup(new PopupCommonMessageData(
                        GameDataKey.ConnectionClosed_ServerRestart_Title.ToLocalizationText(),
                        GameDataKey.ConnectionClosed_ServerRestart_Msg.ToLocalizationText(), GameDataKey.ButtonOk.ToLocalizationText(), true), false,
                        null, null);
                SetConnectionBlocked(true);
                // Only a server restart lifts the block, after 5000 ms;
                // SetConnectionBlocked(false) then starts a new loop if the client is still
                // disconnected.
                taskManager.AddTask(() => { SetConnectionBlocked(false); }, 5000);
            }
            else if (packet.reason == ConnectionCloseReason.BAN)
            {
                // The ban and duplicate-login popups pass Application.Quit as the last callback
                // argument, and this class never clears these blocks itself.
                guiService.ShowGenericPopup(new PopupCommonMessageData(
                    GameDataKey.ConnectionClosed_Ban_Title.ToLocalizationText(),
                    GameDataKey.ConnectionClosed_Ban_Msg.ToLocalizationText(), GameDataKey.ButtonOk.ToLocalizationText(), true), true,
                    null, Application.Quit);
                SetConnectionBlocked(true);
            }
            else if (packet.reason == ConnectionCloseReason.SOMEBODY_LOGGED_IN_ON_ACC)
            {
                guiService.ShowGenericPopup(new PopupCommonMessageData(
                    GameDataKey.ConnectionClosed_SomeoneLoggedIn_Title.ToLocalizationText(),
                    GameDataKey.ConnectionClosed_SomeoneLoggedIn_Msg.ToLocalizationText(), GameDataKey.ButtonOk.ToLocalizationText(), true), true,
                    null, Application.Quit);
                SetConnectionBlocked(true);
            }
            else
            {
                // Any other reason is put into the message text with underscores turned into
                // spaces, so a reason named X_Y reads as "X Y".
                guiService.ShowGenericPopup(new PopupCommonMessageData(
                    GameDataKey.ConnectionClosed_Other_Title.ToLocalizationText(),
                    GameDataKey.ConnectionClosed_Other_Msg.ToLocalizationText(packet.reason.ToString().Replace("_", " ")), GameDataKey.ButtonOk.ToLocalizationText(), true), true,
                    null, Application.Quit);
                SetConnectionBlocked(true);
            }
        }

        [EventListener]
        private void OnShowConnectionNotificationStatusChange(EventShowConnectionNotificationStatus showConnectionNotificationStatus)
        {
            canShowNotification = showConnectionNotificationStatus.showConnectionNotifications;
        }

        [EventListener]
        private void OnConnectionResponse(EventDisconnectedFromServer disconnectedFromServer)
        {
            // This event also arrives from ServiceConnection after a failed connect attempt, which
            // keeps the loop alive while lookups or connects fail.
            if (!isReconnecting)
            {
                TryToReconnect();
            }
        }

        private void TryToReconnect()
        {
            if (isReconnecting)
            {
                UnityEngine.Debug.Log("Reconnection task is currently running");
                return;
            }
            UnityEngine.Debug.Log("Starting Reconnection Loop");
            // Set before scheduling, so a second call made before the task first runs returns
            // early instead of adding a second repeating task.
            isReconnecting = true;    
            taskManager.AddRepetableTask(ReconnectionTask, ATTEMPT_TO_RECONNECT_TIMEOUT_MS, true);
        }

        private bool CanScheduleNotification()
        {
            return !isNotificationPending && canShowNotification;
        }

        private bool ReconnectionTask()
        {
            // Recomputed on every run: once the client is connected, blocked or paused, this
            // becomes false and is returned, and a later TryToReconnect can start the loop again.
            isReconnecting = !connection.Connected && !IsReconnectBlocked && !paused;
            // Skips a new attempt while the previous one is still connecting, so attempts never
            // overlap.
            if (isReconnecting && !connection.Connecting)
            {
                serviceConnection.ConnectToServer();
                // isNotificationPending makes sure one delayed popup is queued per cycle rather
                // than one every 2000 ms; ShowCommonLoginScreen, ResetReconnectingState or the
                // next connect clears it.
                if (CanScheduleNotification() && !isUpdatingServer)
                {
                    UnityEngine.Debug.Log("#reconnection adding notification for ShowReconnectionMessage from Task");
                    isNotificationPending = true;
                    taskManager.AddTask(ShowReconnectionMessage, RECONNECTING_POPUP_DELAY);
                }
            }

            return isReconnecting;
        }

        /// <summary>
        /// Unblocking restarts the loop only if the client is disconnected and no server update is
        /// flagged. Blocking does not cancel a running loop; that loop's next run sees the flag and
        /// ends.
        /// </summary>
        public void SetConnectionBlocked(bool blocked)
        {
            IsReconnectBlocked = blocked;
            if (!blocked && !connection.Connected && !isUpdatingServer)
            {
                TryToReconnect();
            }
        }

        [EventListener]
        private void OnApplicationStart(UnityStartEvent startEvent)
        {
            DetectOnStartConnection();
        }

        [EventListener]
        private void OnApplicationPause(UnityApplicationPauseEvent pausedEvent)
        {
            // Pause events that arrive before the first connection neither disconnect nor start a
            // loop.
            if (initialized)
            {
                paused = pausedEvent.IsPaused;
                // Pausing closes the socket and clears connected itself, so DetectDisconnection
                // sees no drop and no retry starts while paused.
                if (paused && connected)
                {
                    UnityEngine.Debug.Log("Game paused. Disconnecting from server");
                    connected = false;
                    connection.Disconnect();
                }
                else if (!paused) {
                    // On resume the loop starts; if the connection is already up, its first run
                    // returns false and it ends.
                    TryToReconnect();
                }
            }
        }

        [EventListener]
        private void OnApplicationQuit(UnityApplicationQuitEvent quitEvent)
        {
            if (connected)
            {
                connected = false;
                connection.Disconnect();
            }
        }

        [EventListener]
        private void OnFixedUpdate(UnityFixedUpdateEvent fixedUpdateEvent)
        {
            // Connection changes are checked once per fixed update, and not at all while paused.
            if (!paused)
            {
                DetectDisconnection();
            }
        }

        /// <summary>
        /// At startup with no network reachability, shows the no-internet popup once and rechecks
        /// every 500 ms. Once the network is reachable, it closes an open common popup and clears
        /// the startup flag.
        /// </summary>
        private void DetectOnStartConnection()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                if (!onStartReconnecting)
                {
                    guiService.ShowGenericPopup(new PopupCommonMessageData(
                            GameDataKey.ServiceReconnection_Check_Internet_Connection_Title.ToLocalizationText(),
                            GameDataKey.ServiceReconnection_Check_Internet_Connection.ToLocalizationText(),
                            GameDataKey.None.ToLocalizationText(), false),true, 
                        c => { c.UpdateInterfaceLayer(InterfaceLayer.SystemPopupInterface); });
                }
                onStartReconnecting = true;
                taskManager.AddTask(DetectOnStartConnection, 500);
            }
            else
            {
                if (guiService.IsPopupOpen<ControllerCommonPopupMessage>())
                {
                    onStartReconnecting = false;
                    guiService.ClosePopup<ControllerCommonPopupMessage>();   
                }
            }
        }

        private void DetectDisconnection()
        {
            // Each handler updates connected, so a given change fires only once and the next fixed
            // update sees no difference.
            if (JustConnected())
            {
                OnJustConnected();
            }

            if (JustDisconnected())
            {
                OnJustDisconnected();
            }
        }

        private bool JustConnected()
        {
            return !connected && connection.Connected;
        }

        private void OnJustConnected()
        { 
            // Enables pause handling from here on.
            initialized = true;
            connected = true;
            
            // Cleared even when no popup was ever shown, so the next disconnect cycle can queue a
            // new delayed popup.
            isNotificationPending = false;
            // The rest of the reconnecting state is reset only if a reconnection popup was ever shown.
            if (reconnectionPopup != null)
            {
                ResetReconnectingState();
            }
        }

        /// <summary>
        /// Only called once reconnectionPopup is known to be non-null. It hides the popup and turns
        /// notifications back on after ShowCommonLoginScreen turned them off.
        /// </summary>
        private void ResetReconnectingState()
        {
            isUpdatingServer = false;
            canShowNotification = true;
            isNotificationPending = false;
            reconnectionPopup.Disable();
        }

        private bool JustDisconnected()
        {
            return connected && !connection.Connected;
        }
        
        private void OnJustDisconnected()
        {
            connected = false;
            connection.Disconnect();
            UnityEngine.Debug.Log("Detected disconnection step 1 running packets");
            // Received packets are processed before IsReconnectBlocked is checked below, so a
            // close packet among them can set the block and stop the retry.
            packetReceivedService.ExecuteReceivedPacketTask();
            UnityEngine.Debug.Log("Detected disconnection step 2, checking for reconnectionPopup.");

            if (!IsReconnectBlocked && !isUpdatingServer)
            {
                TryToReconnect();
            }
        }

        /// <summary>
        /// Runs SHOW_LOGIN_SCREEN_AFTER_RECONNECTING_MESSAGE ms after the offline popup. It logs
        /// out only if the client is still reconnecting, still not connected and still offline, and
        /// it always clears the pending flag.
        /// </summary>
        private void ShowCommonLoginScreen()
        {
            UnityEngine.Debug.Log("#reconnection Clearing notification in ShowCommonLoginScreen");
            isNotificationPending = false;
            if (isReconnecting && !connection.Connected && IsGameInOfflineState())
            {
                UnityEngine.Debug.Log("#reconnection initiate logout procedure, unable to connect to server after: " +
                           SHOW_LOGIN_SCREEN_AFTER_RECONNECTING_MESSAGE);
                canShowNotification = false; //don't show notification while logout procedure is running
                serviceLogin.Logout();    
            }
        }

        private bool IsGameInOfflineState()
        {
            return serviceGameState.GameState == BranoVex.State.GameState.OFFLINE;
        }

        /// <summary>
        /// Rechecks the state because the connection may have returned during the delay. Example:
        /// an attempt at t=0 queues this for t=8000; if the client connects at t=3000, nothing is
        /// shown.
        /// </summary>
        private void ShowReconnectionMessage()
        {
            if (isReconnecting && !connection.Connected && !onStartReconnecting)
            {
                // When offline, shows a closable popup and schedules the logout check; otherwise
                // it shows a non-closable popup and schedules no logout.
                if (IsGameInOfflineState())
                {
                    UnityEngine.Debug.Log("#reconnection #notification Game State: "+serviceGameState.GameState);
                    //game state is offline, use notification UI
                    ShowConnectionInfoPopup(GameDataKey.ServiceReconnection_ReconnectingTitle, 
                        GameDataKey.ServiceReconnection_ReconnectingMessage, true);
                    taskManager.AddTask(ShowCommonLoginScreen, SHOW_LOGIN_SCREEN_AFTER_RECONNECTING_MESSAGE);
                }
                else
                {
                    UnityEngine.Debug.Log("#reconnection #popup Game State: "+serviceGameState.GameState);
                    //game state is online, use common popup UI
                    ShowConnectionInfoPopup(GameDataKey.ServiceReconnection_ReconnectingTitle, 
                        GameDataKey.ServiceReconnection_ReconnectingMessage);
                }
            }
        }
        
        private void ShowUpdatingServerPopup()
        {
            ShowConnectionInfoPopup(GameDataKey.ServiceAuth_ServerUpdate_MessageTitle, GameDataKey.ServiceAuth_ServerUpdate_Message);
        }
        
        /// <summary>
        /// The callback stores the controller in reconnectionPopup, which OnJustConnected later
        /// disables, and moves it to the system popup layer.
        /// </summary>
        private void ShowConnectionInfoPopup(GameDataKey title, GameDataKey message, bool isClosable = false)
        {
            guiService.ShowGenericPopup(
                new PopupCommonMessageData(title.ToLocalizationText(), message.ToLocalizationText(),
                    GameDataKey.ButtonOk.ToLocalizationText(), isClosable), true, 
                reconnectionPopup =>
                {
                    this.reconnectionPopup = reconnectionPopup;
                    this.reconnectionPopup.UpdateInterfaceLayer(InterfaceLayer.SystemPopupInterface);
                });
        }
    }
}
