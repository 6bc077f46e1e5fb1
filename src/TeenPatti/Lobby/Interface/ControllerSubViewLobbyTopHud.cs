/*
 * Drives the lobby's top strip of buttons: it wires the friends, help, leaderboard and settings
 * buttons to open their popups, and moves the button group vertically between a shown local Y of 0
 * and a hidden one of 100. The group is snapped to hidden whenever the lobby view is disabled.
 * Each time the lobby is enabled, the group slides in once the loading view is disabled. It also
 * slides in on EventLobbyShowHuds and slides out when ServiceLobby calls HideButtonsWithAnim. The
 * subview itself is never disabled, so its visibility comes only from where the group is placed.
 */
using CmnTools.Suice;
using BranoVex;
using BranoVex.EventDispatcher;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.Network.Packets;
using BranoVex.State;
using TeenPatti.Audio;
using TeenPatti.Auth;
using TeenPatti.Game;
using TeenPatti.Game.Sng;
using TeenPatti.HowToPlay;
using TeenPatti.IAP;
using TeenPatti.Loading.Interface;
using TeenPatti.Network.Packets;
using TeenPatti.PopupInviteFriends.Interface;
using TeenPatti.PopupLeaderboard.Interface;
using TeenPatti.PopupOutOfChips.Interface;
using TeenPatti.PopupSettings;
using TeenPatti.SNG;
using UnityEngine;

namespace TeenPatti.Lobby.Interface
{
    [Singleton]
    public sealed class ControllerSubViewLobbyTopHud : GuiSubViewController<ControllerLobby, IControllerSubViewLobbyTopHud>,
        IControllerSubViewLobbyTopHud
    {
        /// <summary>
        /// These are the local Y targets for the button group, and a tween between them lasts
        /// LOBBY_HUD_TWEEN_DURATION seconds. For example, showing the group moves it from 100 to 0
        /// over 0.5 s.
        /// </summary>
        private const float SHOW_BUTTONS = 0f;
        private const float HIDE_BUTTONS = 100f;
        private const float LOBBY_HUD_TWEEN_DURATION = 0.5f;
        private IGuiElement groupButtons;
        private readonly IServiceAudio serviceAudio;

        [Inject]
        public ControllerSubViewLobbyTopHud(IGuiService guiService, IServiceAudio serviceAudio)
            : base(guiService)
        {
            this.serviceAudio = serviceAudio;
        }

        protected override void SetupInterface()
        {
            View.GetElement<IElementButton>(ElementsLobbyTopHud.ElementFriendsButton).Register(OnClickFriends);
            View.GetElement<IElementButton>(ElementsLobbyTopHud.ElementHelpButton).Register(OnClickHelp);
            View.GetElement<IElementButton>(ElementsLobbyTopHud.ElementLeaderboardButton).Register(OnClickLeaderboard);
            View.GetElement<IElementButton>(ElementsLobbyTopHud.ElementSettingsButton).Register(OnClickSettings);

            groupButtons = View.GetElement(ElementsLobbyTopHud.GroupButtons);
            // Both handlers follow the lobby view's lifecycle, so the group starts out hidden and
            // appears only after the loading screen has gone.
            GuiService.RegisterViewOnEnabledEvent<ControllerLobby>(ShowButtonsOnLoadingDisabled);
            GuiService.RegisterViewOnDisabledEvent<ControllerLobby>(HideButtons);
        }

        private void ShowButtonsOnLoadingDisabled()
        {
            GuiService.RegisterViewOnDisabledEvent<ControllerLoading>(() => ShowButtonsWithAnim(), true);
        }

        [EventListener]
        public void OnShowButtonsEvent(EventLobbyShowHuds evt)
        {
            ShowButtonsWithAnim();
        }

        public void ShowButtonsWithAnim()
        {
            // The group is snapped to the hidden Y first, so the slide always runs from 100 to 0,
            // even if the group was already showing.
            groupButtons.SetLocalPositionY(HIDE_BUTTONS);
            groupButtons.Tween(LOBBY_HUD_TWEEN_DURATION).TweenLocalY(SHOW_BUTTONS).Start();
        }

        private void HideButtons()
        {
            groupButtons.SetLocalPositionY(HIDE_BUTTONS);
        }

        public void HideButtonsWithAnim(System.Action onComplete = null)
        {
            // The tween starts from wherever the group is now. The onComplete argument may be
            // null, so it is checked before it is called.
            groupButtons.Tween(LOBBY_HUD_TWEEN_DURATION).TweenLocalY(HIDE_BUTTONS)
                .AddCompletionHandlerAction(delegate
                {
                    if (onComplete != null)
                        onComplete();
                })
                .Start();
        }

        private void OnClickSettings(IGuiElement el)
        {
            GuiService.OpenPopup<ControllerPopupSettings>(null, true);
        }

        private void OnClickFriends(IGuiElement el)
        {
            GuiService.OpenPopup<ControllerPopupInviteFriends>(delegate(ControllerPopupInviteFriends controller)
            {
                // The popup is switched to its play-with-friends tab inside the open callback,
                // before the player sees it.
                controller.SetTabPlayWithFriends();
            });
        }

        private void OnClickLeaderboard(IGuiElement el)
        {
            GuiService.OpenPopup<ControllerPopupLeaderboard>();
        }

        private void OnClickHelp(IGuiElement el)
        {
            GuiService.OpenPopup<ControllerPopupHowToPlay>();
        }

        public override void Disable()
        {
            // Disabling this subview always throws. To hide the buttons, use HideButtons or
            // HideButtonsWithAnim instead.
            throw new DO_NOT_DISABLE_SUBVIEW_MENU();
        }

        public override System.Enum GetViewName()
        {
            return ElementsViewCommonLobby.SubViewTopHud;
        }
    }
}
