/*
 * Coordinates the lobby side of the game. It turns join requests from the lobby UI into server
 * join packets, reacts to server replies about joins, SNG queues and results, kick-outs and sales,
 * and sends table leave requests. A join runs through RequestPlayGame, then RequestJoinGame, which
 * may first prompt a guest to connect Facebook, then LoadGame. LoadGame hides both HUDs and sends
 * CM_REQUEST_JOIN_GAME once the bottom HUD has slid out. A failed join goes back through the
 * loading view to the lobby and then explains why it failed. State kept between calls is the
 * current table id, the join guard flag, and PlayerPrefs data for the Facebook prompt and the sale
 * popup.
 */
using System.Linq;
using CmnTools.Suice;
using BranoVex;
using BranoVex.Auth;
using BranoVex.CommonInterface;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.GameState;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.State;
using BranoVex.Util;
using TeenPatti.Auth;
using TeenPatti.Game;
using TeenPatti.Game.Sng;
using TeenPatti.Game.View;
using TeenPatti.IAP;
using TeenPatti.Lobby.Events;
using TeenPatti.Lobby.Interface;
using TeenPatti.Loading.Interface;
using TeenPatti.Network.Packets;
using TeenPatti.PopupOutOfChips.Interface;
using TeenPatti.PopupSale;
using TeenPatti.SNG;
using UnityEngine;

namespace TeenPatti.Lobby.Service
{
    [Singleton]
    public class ServiceLobby : IServiceLobby
    {
        /// <summary>
        /// This PlayerPrefs key holds the DateTime ticks of the last sale popup, stored as a
        /// string.
        /// </summary>
        private const string SALE_POPUP_TIMESTAMP = "SalePopupTimestamp";
        /// <summary>
        /// This sentinel stays in tableId until an SM_TABLE_INFO arrives.
        /// </summary>
        private const int NOT_IN_A_TABLE = -9999;

        private readonly IConnection connection;
        private readonly IGuiService guiService;
        private readonly IServiceLogin serviceLogin;
        private readonly IControllerPopupJoinSNG controllerJoinSng;
        private readonly IControllerPopupWaitingSng controllerWaitingSng;
        private readonly IControllerSubViewLobbyTopHud controllerLobbyTopHud;
        private readonly IControllerSubViewLobbyBottomHud controllerLobbyBottomHud;
        private readonly IServiceGameState serviceGameState;

        private readonly IGlobalEventDispatcher ged;

        /// <summary>
        /// The count is raised on every join attempt and on every cancel of the Facebook prompt.
        /// ShouldShow decides whether a guest sees that prompt before joining.
        /// </summary>
        private readonly ShowInterval fbConnectInterval = new ShowInterval("PlayerPref_PlayedGames", 3);

        /// <summary>
        /// Holds the id from the latest SM_TABLE_INFO, and LeaveGame sends it.
        /// </summary>
        private long tableId = NOT_IN_A_TABLE;

        /// <summary>
        /// This flag is set when LoadGame starts and cleared when the bottom HUD has finished
        /// hiding. A tap during the hide animation is therefore only logged and does not send a
        /// second join request.
        /// </summary>
        private bool joinGameTemporarilyDisabled;

        [Inject]
        public ServiceLobby(IConnection connection, IControllerPopupJoinSNG controllerJoinSng,
            IGuiService guiService, IServiceLogin serviceLogin, IControllerPopupWaitingSng controllerWaitingSng,
            IControllerSubViewLobbyTopHud controllerLobbyTopHud, IControllerSubViewLobbyBottomHud controllerLobbyBottomHud,
            IServiceGameState serviceGameState,
            IGlobalEventDispatcher ged)
        {
            this.ged = ged;
            this.connection = connection;
            this.controllerJoinSng = controllerJoinSng;
            this.guiService = guiService;
            this.serviceLogin = serviceLogin;
            this.controllerWaitingSng = controllerWaitingSng;
            this.controllerLobbyTopHud = controllerLobbyTopHud;
            this.controllerLobbyBottomHud = controllerLobbyBottomHud;
            this.serviceGameState = serviceGameState;
        }

        [EventListener]
        private void OnGamePaused(UnityApplicationPauseEvent evt)
        {
            // When the app is paused while the lobby is open, the loading view is opened again.
            if (guiService.IsViewOpen<ControllerLobby>())
            {
                UnityEngine.Debug.Log("Loading again!");
                guiService.OpenView<ControllerLoading>();
            }
        }

        [PacketListener]
        private void EventSNGResult(SM_SNG_RESULT packet)
        {
            // The HUD slide-ins and the result popup run inside the lobby's open callback, so they
            // happen only once the lobby view exists.
            guiService.OpenView<ControllerLobby>(delegate (ControllerLobby controller) {
                controllerLobbyTopHud.ShowButtonsWithAnim();
                controllerLobbyBottomHud.ShowButtonsWithAnim();
                guiService.OpenPopup<ControllerPopupResultSng>(delegate (ControllerPopupResultSng resultController) {
                    resultController.SetupResults(packet.position, packet.rewardValue);
                });
            });
        }

        [PacketListener]
        private void EventSNGTemplates(SM_SNG_TEMPLATES packet)
        {
            controllerJoinSng.SaveSNGTemplateData(packet.templates);
        }

        [PacketListener]
        private void EventSNGWaiting(SM_SNG_WAITING packet)
        {
            // The waiting popup is handled only while the packet's player count differs from the
            // template's. For example, a template of 6 with 4 players listed shows the popup, and
            // 6 of 6 does nothing here.
            if (packet.sngTemplate.PlayerCount != packet.players.Count())
            {
                if (!guiService.IsPopupOpen<ControllerPopupWaitingSng>())
                    guiService.OpenPopup<ControllerPopupWaitingSng>();

                // Setup waits until the popup is enabled, because the popup may have only just
                // been asked to open.
                guiService.ExecuteWhenPopupIsEnabled<ControllerPopupWaitingSng>(() =>
                {
                    controllerWaitingSng.SetupWaitingSng(packet.sngTemplate, packet.players);
                });
            }
        }

        [PacketListener]
        private void EventSNGWaitingCanceled(SM_JOIN_SNG_FAILED packet)
        {
            ShowSngErrorPopup(packet.reason.ToUserFriendlyString());
        }

        [PacketListener]
        private void EventSNGCurrentPlayerRemovedFromSng(SM_CURRENT_PLAYER_REMOVED_FROM_SNG packet)
        {
            // A cancelled wait is a normal removal; any other reason is shown using its raw enum
            // name.
            if (packet.reason != SngRemovedFromWaitingReason.CANCELLED)
            {
                ShowSngErrorPopup("" + packet.reason);
            }

            // The waiting popup is closed whatever the removal reason was, including a cancelled
            // wait.
            if (guiService.IsPopupOpen<ControllerPopupWaitingSng>())
                guiService.ClosePopup<ControllerPopupWaitingSng>();
        }

        [PacketListener]
        private void OnJoinGameFailed(SM_JOIN_GAME_FAILED packet)
        {
            // Once the common loading view is enabled, a handler is registered for when it is
            // disabled, and then the loading status is pointed at opening the lobby. The failure
            // reason therefore appears only after loading finishes and the lobby is back.
            guiService.ExecuteWhenViewIsEnabled<ControllerCommonLoading>(() =>
            {
                var loadingInterface = guiService.GetController<ControllerCommonLoading>();
                loadingInterface.RegisterDisabledEvent(() =>
                    {
                        ShowFailedToJoinReason(packet);
                    }, true
                    );
                loadingInterface.SetLoadingStatus(guiService.OpenView<ControllerLobby>());
            });
        }

        private void ShowFailedToJoinReason(SM_JOIN_GAME_FAILED packet)
        {
            if (packet.reason == JoinGameFailReason.NOT_ENOUGH_CHIPS)
            {
                guiService.OpenPopup<ControllerPopupOutOfChips>(delegate (ControllerPopupOutOfChips c) {
                    // For a lack of chips, the out-of-chips popup is shown instead of the generic
                    // message, with 0 passed to UpdateIAPPackage.
                    c.UpdateIAPPackage(0L);
                });
            }
            else
            {
                ShowGenericFailedToJoinReason(packet);
            }
        }

        private void ShowGenericFailedToJoinReason(SM_JOIN_GAME_FAILED packet)
        {
            var dataTitle = GameDataKeyHelper.ToLocalizationText(GameDataKey.ServiceGame_CannotJoinTable_Title);

            ILocalizationText dataDescription;
            // The title is the same for every case, and the description is chosen by reason. The
            // five disabled-table reasons share one message, and any other reason puts its enum
            // name into the generic failed-join text.
            switch (packet.reason)
            {
                case JoinGameFailReason.IN_SNG_WAITING:
                    dataDescription = GameDataKeyHelper.ToLocalizationText(GameDataKey.ServiceLobby_SNG_Failed_Message, "Already in SNG queue!");
                    break;
                case JoinGameFailReason.NON_LIMIT_TABLES_DISABLED:
                case JoinGameFailReason.MUFLIS_TABLES_DISABLED:
                case JoinGameFailReason.BEST_OF_FOUR_TABLES_DISABLED:
                case JoinGameFailReason.IMAGINE_ONE_TABLES_DISABLED:
                case JoinGameFailReason.ROYAL_TABLES_DISABLED:
                    dataDescription = GameDataKeyHelper.ToLocalizationText(GameDataKey.ServiceGame_CannotJoinTable_DisabledGameType);
                    break;
                default:
                    dataDescription = GameDataKeyHelper.ToLocalizationText(GameDataKey.ServiceLobby_JoinGameFailed_Msg, packet.reason.ToString());
                    break;
            }

            guiService.ShowGenericPopup(new PopupCommonMessageData(dataTitle, dataDescription, GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonYes)));
        }

        [PacketListener]
        private void OnKickedOut(SM_NOT_ENOUGH_CHIPS_TO_CONTINUE_AT_TABLE packet) 
        {
            // The lobby is reopened and EventLobbyShowHuds is broadcast. The top HUD's
            // OnShowButtonsEvent handles that event to slide its buttons back in, and then the
            // out-of-chips popup opens.
            guiService.OpenView<ControllerLobby>();
            ged.BroadcastEvent(new EventLobbyShowHuds());
            guiService.OpenPopup<ControllerPopupOutOfChips>(delegate(ControllerPopupOutOfChips c) {
                c.UpdateIAPPackage(0);
            });
        }

        [EventListener]
        public void RequestPlayGame(EventLobbyRequestJoinGame game)
        {
            RequestJoinGame(game);
        }

        [PacketListener]
        private void OnSaleUnlocked(SM_UNLOCKED_SALE packet)
        {
            // An unlocked sale is shown only for product-id sales that ask for a popup. This path
            // skips the one-day check that OnSaleConfig applies.
            if (packet.sale.saleType == BranoVex.Sales.SaleType.PRODUCT_ID && packet.sale.showPopup)
            {
                ShowSalePopup(packet.sale);
            }
        }

        [PacketListener]
        public void OnSaleConfig(SM_SALES_CONFIGURATION packet)
        {
            if (packet.sales.Any())
            {
                // Only the first sale that asks for a popup is considered, and it is shown only if
                // CanShowSalePopup allows it.
                var sale = packet.sales.FirstOrDefault(x => x.showPopup);
                if (sale != null && CanShowSalePopup())
                {
                    ShowSalePopup(sale);
                }
            }
        }

        private void RequestJoinGame(EventLobbyRequestJoinGame game)
        {
            if (!joinGameTemporarilyDisabled)
            {
                // A guest whose interval says to show the prompt gets the Facebook connect popup
                // instead of joining. Cancelling it raises the count and retries this method,
                // which may then go on to LoadGame.
                if (serviceLogin.IsLoggedInAsGuest && fbConnectInterval.ShouldShow())
                {
                    guiService.OpenPopup<ControllerPopupFacebookConnect>((controller) =>
                    {
                        controller.OnClickCancelEvent += () =>
                        {
                            fbConnectInterval.IncrementCount();
                            RequestJoinGame(game);
                        };
                    });
                }
                else
                {
                    // The guard is set before LoadGame, and the count is raised on this path as
                    // well.
                    joinGameTemporarilyDisabled = true;
                    fbConnectInterval.IncrementCount();
                    LoadGame(game);
                }
            }
            else
            {
                UnityEngine.Debug.LogWarning("Joining a game is temporarily disabled, yet player tries to do it.");
            }
        }

        private void LoadGame(EventLobbyRequestJoinGame game)
        {
            controllerLobbyTopHud.HideButtonsWithAnim();
            // The join packet is sent only in the bottom HUD's hide completion, which is also
            // where the guard is cleared. The top HUD's hide has no callback, so nothing waits on
            // it.
            controllerLobbyBottomHud.HideButtonsWithAnim(() =>
            {
                joinGameTemporarilyDisabled = false;
                UnityEngine.Debug.Log("#transition Sending server request to join game type: " + game.GameType);
                connection.SendPacket(new CM_REQUEST_JOIN_GAME
                {
                    gameType = game.GameType,
                    limitTable = !game.NoLimitTable
                });

                // The game state is checked when the animation completes, and the infinite loading
                // view opens only if the game is still in the LOBBY state at that moment.
                if (serviceGameState.GameState == GameState.LOBBY)
                {
                    guiService.OpenView<ControllerCommonLoading>(loadingInterface =>
                    {
                        loadingInterface.LoadingBar = true;
                        loadingInterface.SetLoadingStatus(new LoadingStatus("INFINITE_LOADING_STATUS"));
                    });
                }
            });
        }

        public void LeaveGame()
        {
            // If no SM_TABLE_INFO has been received yet, this sends NOT_IN_A_TABLE (-9999) as the
            // table id.
            connection.SendPacket(new CM_LEAVE_TABLE() { tableId = this.tableId });
        }

        [PacketListener]
        public void OnTableInfoPacket(SM_TABLE_INFO packet)
        {
            this.tableId = packet.id;
        }

        private void ShowSalePopup(SalePacketData data)
        {
            // The timestamp is written when the popup is requested, before the lobby is ready, and
            // both sale paths record it.
            PlayerPrefs.SetString(SALE_POPUP_TIMESTAMP, System.DateTime.Now.Ticks.ToString());
            guiService.ExecuteWhenViewIsEnabled<ControllerLobby>(() =>
            {
                guiService.OpenPopup<ControllerPopupSale>((controller) =>
                {
                    controller.SetupSaleData(data);
                }, true);
            });
        }

        private bool CanShowSalePopup()
        {
            // When the key is missing or its value does not parse, lastDate stays
            // DateTime.MinValue, so the elapsed time is huge and the popup is allowed.
            System.DateTime lastDate = System.DateTime.MinValue;
            if (PlayerPrefs.HasKey(SALE_POPUP_TIMESTAMP))
            {
                long tempo = 0L;
                if (long.TryParse(PlayerPrefs.GetString(SALE_POPUP_TIMESTAMP,
                    System.DateTime.MinValue.ToString()), out tempo))
                {
                    lastDate = new System.DateTime(tempo);
                }
            }
            UnityEngine.Debug.Log("#sale LastTime: " + lastDate + " CurrentTime: " + System.DateTime.Now);
            // The value of Days counts only whole days. If the last popup was at 10:00 yesterday,
            // then at 09:59 today Days is 0 and the popup is refused, while at 10:00 Days is 1 and
            // it is allowed.
            return lastDate == System.DateTime.Now || (System.DateTime.Now.Subtract(lastDate)).Days >= 1;
        }

        private void ShowSngErrorPopup(string reason)
        {
            guiService.ExecuteWhenViewIsEnabled<ControllerLobby>(() =>
            {
                // The confirmation popup puts the reason into the SNG failed message, labels its
                // buttons with the get-chips and No texts, and passes ShowIAPPopup as its action.
                guiService.ShowConfirmationPopup(new BranoVex.Interface.Common.PopupConfirmation.PopupCommonConfirmationData
                (
                    GameDataKeyHelper.ToLocalizationText(GameDataKey.ServiceLobby_SNG_Failed_Title),
                    GameDataKeyHelper.ToLocalizationText(GameDataKey.ServiceLobby_SNG_Failed_Message, reason),
                    GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewGameTable_Menu_GetChips),
                    GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonNo)), ShowIAPPopup
                );
            });
        }

        private void ShowIAPPopup()
        {
            guiService.OpenPopup<ControllerPopupIAP>(null, true);
        }
    }
}
