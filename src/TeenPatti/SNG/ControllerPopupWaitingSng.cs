/*
 * Runs the popup shown while a player waits for an SNG table to fill. SetupInterface builds five
 * seat controllers once. SetupWaitingSng stores a template and a player array, then redraws the
 * title, seats and payout rows from them, so it must run before any redraw. The close button, the
 * tint and the back button all open a confirmation dialog: its first callback sends a cancel-join
 * packet and hides the popup, and its last callback reopens and redraws the popup. The popup also
 * hides itself on disconnect, on an app pause, when the game state becomes TABLE, or when the game
 * table view is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using CmnTools.Extensions;
using CmnTools.Suice;
using CmnTools.Suice.Interface;
using BranoVex.Animation.Interface;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Interface;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.GameState.Event;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Element;
using BranoVex.Interface.Element.Label;
using BranoVex.Interface.PoolManager;
using BranoVex.Interface.Views;
using BranoVex.Network;
using BranoVex.Network.Event;
using BranoVex.Scene;
using BranoVex.Threading.Tasks.Interfaces;
using TeenPatti.GameTable.Interface;
using TeenPatti.Interface;
using TeenPatti.Interface.Popup;
using Teenpatti.Interface.Views;
using TeenPatti.Network.Packets;
using UnityEngine;
using BranoVex.State;

namespace TeenPatti.SNG
{
    /// <summary>
    /// Registered as a singleton, so the same stored template, players and payout rows are reused
    /// each time the popup opens.
    /// </summary>
    [Singleton]
    public class ControllerPopupWaitingSng : GuiPopupController, IControllerPopupWaitingSng
    {
        private readonly IGuiService guiService;
        private readonly Connection connection;
        private readonly IProviderSngWaitingPlayer providerSngWaitingPlayer;
        private readonly IPoolManagerPayoutItem poolManagerPayoutItem;
        /// <summary>
        /// Assigned only by SetupWaitingSng and never reset, so every redraw reads the last
        /// template passed in; it is null before the first call.
        /// </summary>
        private ISNGTemplateData activeTemplate;
        private ISngWaitingPlayerInfo[] waitingPlayers;
        /// <summary>
        /// Filled once in SetupInterface; ClearWaitingPlayersSubviews iterates it on disable, so it
        /// must exist by then.
        /// </summary>
        private IControllerSngWaitingPlayer[] allPlayers;
        /// <summary>
        /// Rows currently shown; created in Initialize and emptied by ClearPayouts before each
        /// rebuild.
        /// </summary>
        private List<IControllerGroupPayout> payouts;

        [Inject]
        public ControllerPopupWaitingSng(IGuiService guiService, IProviderSngWaitingPlayer providerSngWaitingPlayer, Connection connection, IPoolManagerPayoutItem poolManagerPayoutItem) 
            : base(guiService)
        {
            this.providerSngWaitingPlayer = providerSngWaitingPlayer;
            this.connection = connection;
            this.poolManagerPayoutItem = poolManagerPayoutItem;
            this.guiService = guiService;
        }

        private IElementButton TintButton
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupWaitingSNG.BackgroundTint); }
        }

        private IElementButton CloseButton
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupWaitingSNG.ButtonClose); }
        }

        private IElementLabel Title
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupWaitingSNG.LabelTitle); }
        }

        private IElementLabel SubTitle
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupWaitingSNG.LabelSubTitle); }
        }

        private IGuiElement PayoutParent
        {
            get { return View.GetElement(ElementsViewPopupWaitingSNG.ElementPayoutLayout); }
        }

        public override void Initialize()
        {
            base.Initialize();
            payouts = new List<IControllerGroupPayout>();
        }

        protected override void RegisterClickHandler()
        {
            base.RegisterClickHandler();
            // The close button and the background tint share one handler, so a tap outside the
            // panel also asks for cancellation.
            CloseButton.Register(ClosePopup, false);
            TintButton.Register(ClosePopup, false);
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            SetupWaitingPlayersSubview();

            // Hides this popup whenever the game table view becomes enabled, so it does not stay
            // over the table.
            guiService.RegisterViewOnEnabledEvent<ControllerGameTable>(() => Disable(), false);
        }

        private void SetupWaitingPlayersSubview()
        {
            // Seat count is fixed at five; UpdatePlayers only walks these, so a template with a
            // larger PlayerCount still shows five seats.
            allPlayers = new[]
            {
                providerSngWaitingPlayer.CreateWaitingPlayer(View.GetSubView(ElementsViewPopupWaitingSNG.SngPlayer0)),
                providerSngWaitingPlayer.CreateWaitingPlayer(View.GetSubView(ElementsViewPopupWaitingSNG.SngPlayer1)),
                providerSngWaitingPlayer.CreateWaitingPlayer(View.GetSubView(ElementsViewPopupWaitingSNG.SngPlayer2)),
                providerSngWaitingPlayer.CreateWaitingPlayer(View.GetSubView(ElementsViewPopupWaitingSNG.SngPlayer3)),
                providerSngWaitingPlayer.CreateWaitingPlayer(View.GetSubView(ElementsViewPopupWaitingSNG.SngPlayer4))
            };
        }

        public void SetupWaitingSng(ISNGTemplateData template, ISngWaitingPlayerInfo[] players)
        {
            activeTemplate = template;
            waitingPlayers = players;

            OnUpdate();
        }

        public void OnBackButtonPressed()
        {
            // Passes null because ClosePopup never reads its element argument.
            ClosePopup(null);
        }

        private void ClosePopup(IGuiElement obj)
        {
            guiService.ShowConfirmationPopup(
                new PopupCommonConfirmationData(
                    GameDataKey.SNG_Cancelation_Title.ToLocalizationText(),
                    GameDataKey.SNG_Cancelation_Message.ToLocalizationText(),
                    GameDataKey.ButtonOk.ToLocalizationText(), 
                    GameDataKey.ButtonDeny.ToLocalizationText()),
                () =>
                {
                    // The cancel packet is sent before hiding, so the server drops the join even
                    // though the popup is already gone.
                    DropFromSng();
                    Disable();
                },
                true, null,
                () =>
                {
                    // Reopens this popup; its callback redraws from the stored activeTemplate and
                    // waitingPlayers, which are unchanged by the dialog.
                    guiService.OpenPopup<ControllerPopupWaitingSng>(
                        controller =>
                        {
                            OnUpdate();
                        }, true, false);
                });
        }

        protected override void OnDisabled()
        {
            base.OnDisabled();
            // Seats are reset and hidden on disable, but payout rows stay until the next
            // UpdatePayouts clears them.
            ClearWaitingPlayersSubviews();
        }

        private void ClearWaitingPlayersSubviews()
        {
            System.Array.ForEach(allPlayers, (player) =>
            {
                player.ClearPlayer();
                player.Disable();
            });
        }

        private void DropFromSng()
        {
            connection.SendPacket(new CM_CANCEL_SNG_JOIN());
        }

        private void ClearPayouts()
        {
            // Guards against a call before Initialize has created the list.
            if (null != payouts)
            {
                payouts.ForEach((controller) =>
                {
                    controller.Destroy();
                });
                
                // Emptied after destroying so later rebuilds do not touch destroyed controllers
                // again.
                payouts.Clear();    
            }
        }

        [EventListener]
        void OnDisconnectedFromServer(EventDisconnectedFromServer evt)
        {
            // Checked so events arriving while the popup is hidden do not disable it twice.
            if (Enabled)
            {
                Disable();
            }
        }

        [EventListener]
        public void EventOnGameStart(EventGameStateUpdated evt)
        {
            if (evt.GameState == GameState.TABLE && Enabled)
            {
                Disable();
            }
        }

        /**
         * If the application pauses due to the app being minimized, the popup should be closed.
         */
        [EventListener]
        void EventOnGamePaused(UnityApplicationPauseEvent evt)
        {
            if (evt.IsPaused && Enabled)
            {
                Disable();
            }
        }

        private void OnUpdate()
        {
            // All three steps read activeTemplate, and the title and seats also read
            // waitingPlayers.
            UpdateTitle();
            UpdatePlayers();
            UpdatePayouts();
        }

        private void UpdatePayouts()
        {
            ClearPayouts();

            // One row per entry in WinnerRewards, each entry being that place's share of the
            // prize.
            for (int i = 0; i < activeTemplate.WinnerRewards.Count(); i++)
            {
                // The loop variable is copied because the Enable callback may run after the loop
                // has moved on, and the closure would otherwise see the final i.
                var index = i;
                var controller = poolManagerPayoutItem.GetControllerGroupPayout(PayoutParent);
                controller.Enable(() =>
                {
                    // Place is index + 1 and the amount is the reward times the total divided by
                    // 100; for example, entry 0 holding 50 with a total of 1000 shows place 1 with
                    // 500.
                    controller.SetPayout(index + 1, activeTemplate.WinnerRewards[index] * activeTemplate.GetTotalWinningAmount() / 100);
                    
                    // A row joins the list only when its Enable callback runs, so ClearPayouts
                    // destroys only rows that reached this point.
                    payouts.Add(controller);
                });
            }
        }

        private void UpdatePlayers()
        {
            for (int i = 0; i < allPlayers.Count(); i++)
            {
                var player = allPlayers[i];

                // Seats take three states: for example, with PlayerCount 3 and two players, seats
                // 0 and 1 show those players, seat 2 shows the waiting placeholder and seats 3 and
                // 4 are disabled.
                if (i < waitingPlayers.Count())
                {
                    var playerInfo = waitingPlayers[i];
                    player.SetupPlayer(playerInfo.PlayerId, playerInfo.UserName, playerInfo.AvatarId);
                    player.Enable();
                }
                else if (i < activeTemplate.PlayerCount)
                {
                    player.Enable();
                    player.ShowWaitingPlayer();
                }
                else
                {
                    player.Disable();
                }
            }
        }

        private void UpdateTitle()
        {
            // The count is PlayerCount minus the array length; for example, 5 minus 2 entries
            // gives 3, which is passed into the subtitle text.
            var joinedPlayerCount = activeTemplate.PlayerCount - waitingPlayers.Count();
            Title.SetGameDataText(GameDataKey.SNG_Waiting_Popup_Title.ToLocalizationText());
            SubTitle.SetGameDataText(GameDataKey.SNG_Waiting_Popup_SubTitle.ToLocalizationText(joinedPlayerCount));
        }

        public override System.Enum GetViewName()
        {
            return SceneNames.ViewPopupWaitingSNG;
        }
    }
}
