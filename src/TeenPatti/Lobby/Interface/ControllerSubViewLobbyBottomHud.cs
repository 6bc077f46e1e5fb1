/*
 * Drives the lobby's bottom bar. Its gold and chip labels follow the player's currency, its buy
 * buttons open the purchase popup, and its button container slides between local Y 0 and -100.
 * When the lobby is disabled the container snaps to hidden. When the lobby is enabled, the
 * controller waits for the loading view to close once and then slides the container up over half a
 * second. An EventLobbyShowHuds broadcast also slides it up, and HideButtonsWithAnim slides it
 * down and then runs an optional callback.
 */
using UnityEngine;
using CmnTools.Suice;
using System;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Player;
using TeenPatti.IAP;
using TeenPatti.Loading.Interface;
using BranoVex.Util.Extension;
using BranoVex.Interface.Views;
using BranoVex.EventDispatcher;

namespace TeenPatti.Lobby.Interface {
    [Singleton]
    public sealed class ControllerSubViewLobbyBottomHud : GuiSubViewController<ControllerLobby, IControllerSubViewLobbyBottomHud>, IControllerSubViewLobbyBottomHud {
        /// <summary>
        /// Local Y of the button container when shown and when hidden; the hidden position is 100
        /// units lower.
        /// </summary>
        const float SHOW_BUTTONS = 0;
        const float HIDE_BUTTONS = -100;
        const float LOBBY_HUD_TWEEN_DURATION = 0.5f;
        IElementLabel labelGold;
        IElementLabel labelChips;
        IGuiElement groupContainer;

        [Inject]
        public ControllerSubViewLobbyBottomHud(IGuiService guiService) : base (guiService) {
        }

        protected override void SetupInterface() {
            View.GetElement<IElementButton>(ElementsLobbyBottomHud.ElementButtonBuyChips).Register(OnClickBuyChips);
            View.GetElement<IElementButton>(ElementsLobbyBottomHud.ElementButtonGold).Register(OnClickBuyGold);
            View.GetElement<IElementButton>(ElementsLobbyBottomHud.ElementButtonChips).Register(OnClickBuyChips);

            // The container must be fetched here, before any show or hide handler below can run.
            groupContainer = View.GetElement(ElementsLobbyBottomHud.GroupContainer);
            GuiService.RegisterViewOnEnabledEvent<ControllerLobby>(ShowButtonsOnLoadingDisabled);
            GuiService.RegisterViewOnDisabledEvent<ControllerLobby>(HideButtons);

            labelGold = View.GetElement<IElementLabel>(ElementsLobbyBottomHud.ElementLabelGold);
            labelChips = View.GetElement<IElementLabel>(ElementsLobbyBottomHud.ElementLabelChips);
        }
        
        /// <summary>
        /// Fills both labels from the current values, then subscribes to updates. Each call adds
        /// another pair of handlers to the given player info.
        /// </summary>
        public void SetupPlayerCurrency(IPlayerInfo playerInfo) {
            labelGold.SetText(playerInfo.Gold.Data.IndianCommaFormat());
            labelChips.SetText(playerInfo.Chips.Data.IndianCommaFormat());
            
            playerInfo.Gold.OnUpdatedEvent += (int amt) => {
                labelGold.SetText(amt.IndianCommaFormat());
            };
            
            playerInfo.Chips.OnUpdatedEvent += (long amt) => {
                labelChips.SetText(amt.IndianCommaFormat());
            };
        }

        private void ShowButtonsOnLoadingDisabled() {
            // notifyOnce makes this fire only on the next loading disable, so each lobby enable
            // queues a single slide-in.
            GuiService.RegisterViewOnDisabledEvent<ControllerLoading>(() => ShowButtonsWithAnim(), notifyOnce: true);
        }

        [EventListener]
        public void OnShowButtonsEvent(EventLobbyShowHuds evt) {
            ShowButtonsWithAnim();
        }

        public void ShowButtonsWithAnim() {
            // Starts from the hidden position so the slide always covers the full 100 units, even
            // if the container was already showing.
            groupContainer.SetLocalPositionY(HIDE_BUTTONS);
            groupContainer
                .Tween(LOBBY_HUD_TWEEN_DURATION)
                .TweenLocalY(SHOW_BUTTONS)
                .Start();
        }

        private void HideButtons() {
            groupContainer.SetLocalPositionY(HIDE_BUTTONS);
        }

        /// <summary>
        /// Slides from wherever the container currently is. onComplete runs after the tween ends
        /// and may be null.
        /// </summary>
        public void HideButtonsWithAnim(Action onComplete = null) {
            groupContainer
                .Tween(LOBBY_HUD_TWEEN_DURATION)
                .TweenLocalY(HIDE_BUTTONS)
                .AddCompletionHandlerAction(() => {
                    if (onComplete != null) onComplete();
                })
                .Start();
        }

        /// <summary>
        /// The chips button and the chips label both open the purchase popup on its default tab;
        /// the gold button opens it on the coins tab.
        /// </summary>
        private void OnClickBuyChips(IGuiElement el) {
            GuiService.OpenPopup<ControllerPopupIAP>(null, true, false);
        }

        private void OnClickBuyGold(IGuiElement el) {
            GuiService.OpenPopup<ControllerPopupIAP>((iap) => iap.OpenCoinsTab(), true, false);
        }

        public override Enum GetViewName() {
            return ElementsViewCommonLobby.SubViewBottomHud;
        }
    }
}
