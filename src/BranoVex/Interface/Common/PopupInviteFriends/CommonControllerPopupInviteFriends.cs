/*
 * Runs a slide-in friends panel with three tabs: Facebook invites, WhatsApp invites and playing
 * with friends. SetupInterface wires the buttons, the search field and the friend-selection event
 * to the invite service. Each enable slides the panel in, while close and tint slide it out and
 * then disable it. Each tab handler disables its own tab button, enables the other two and toggles
 * which panel sections show. The recorded currentTab then steers search and invite-all, and
 * sending an invite or logging in through the Facebook button first closes the popup via
 * OnClickCancel.
 */
using UnityEngine;

using BranoVex.Auth;
using BranoVex.Data;
using BranoVex.Device;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Element;
using BranoVex.Interface.Slide;
using BranoVex.Friend;
using BranoVex.GameState;
using BranoVex.InviteFriend;
using BranoVex.SocialPlatforms.Facebook;
using BranoVex.Analytics;
using BranoVex.Interface.Views;
using BranoVex.State;
using TeenPatti.PopupInviteFriends.Interface;

namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public abstract class CommonControllerPopupInviteFriends : GuiPopupController, IControllerPopupInviteFriends
    {
        private readonly IDevicePlugin devicePlugin;
        private readonly IServiceLogin serviceLogin;
        private readonly IServiceFriend serviceFriend;
        private readonly IServiceFacebook serviceFacebook;
        private readonly IServiceGameState serviceGameState;
        private readonly IServiceInviteFriend serviceInviteFriend;

        /// <summary>
        /// SLIDE_DISTANCE equals HIDE_X minus SHOW_X (800 - 155 = 645), the gap between the panel's
        /// two x positions.
        /// </summary>
        private const float SHOW_X = 155;
        private const float HIDE_X = 800;
        private const float SLIDE_DISTANCE = 645;

        private IElementButton tabInviteFacebook;
        private IElementButton tabInviteWhatsapp;
        private IElementButton tabPlayWithFriends;
        private IGuiElement background;
        private IElementButton buttonTint;
        /// <summary>
        /// Assigned by the Facebook and play-with-friends tab handlers and passed to search and
        /// invite-all.
        /// </summary>
        private TypeInviteFriend currentTab;

        private readonly SlideTool slide = new SlideTool();

        public CommonControllerPopupInviteFriends(IGuiService guiService, IServiceInviteFriend serviceInviteFriend, IServiceFriend serviceFriend, IServiceGameState serviceGameState, IServiceFacebook serviceFacebook, IServiceLogin serviceLogin) : base(guiService)
        {
            this.serviceLogin = serviceLogin;
            this.devicePlugin = devicePlugin;
            this.serviceFriend = serviceFriend;
            this.serviceFacebook = serviceFacebook;
            this.serviceGameState = serviceGameState;
            this.serviceInviteFriend = serviceInviteFriend;
        }

        protected override void SetupInterface()
        {
            buttonTint = View.GetElement<IElementButton>(ElementsInviteFriends.ButtonTint);
            // Clicking the tint slides the panel out, the same as the close button.
            buttonTint.Register(el =>
            {
                SlideOut();
            }, false);

            background = this.View.GetElement(ElementsInviteFriends.Background);
            // The slide is configured once here, and SlideIn and SlideOut only pass a position, a
            // direction and an optional completion callback.
            slide.UpdateSettings(background, SLIDE_DISTANCE, 0.5f);

            View.GetElement<IElementButton>(ElementsInviteFriends.ButtonClose).Register(el => SlideOut(), false);

            tabInviteFacebook = View.GetElement<IElementButton>(ElementsInviteFriends.TabInviteFBFriends);
            tabInviteFacebook.Register(el => OnClickInviteFacebook(), false);

            tabInviteWhatsapp = View.GetElement<IElementButton>(ElementsInviteFriends.TabInviteWAFriends);
            tabInviteWhatsapp.Register(el => OnClickInviteWhatsapp(), false);

            tabPlayWithFriends = View.GetElement<IElementButton>(ElementsInviteFriends.TabPlayWithFriends);
            tabPlayWithFriends.Register(el => OnClickPlayWithFriends(), false);

            View.GetElement<IElementButton>(ElementsInviteFriends.ButtonFacebook).Register(el =>
            {
                this.serviceLogin.LoginFacebook();
                this.OnClickCancel(el);
            }, false);

            View.GetElement<IElementButton>(ElementsInviteFriends.ButtonWhatsapp).Register(el => this.serviceInviteFriend.InviteWhatsapp(), false);

            View.GetElement<IElementButton>(ElementsInviteFriends.ButtonInviteAll).Register(OnClickInviteAll);
            View.GetElement<IElementButton>(ElementsInviteFriends.ButtonInviteTable).Register(OnClickInviteSelectedToTable);

            View.GetElement<IElementButton>(ElementsInviteFriends.ButtonFacebookInviteFriends).Register(OnClickShowFBFriendList);

            View.GetElement<IElementInputLabel>(ElementsInviteFriends.InputLabelSearch).TextInputSubmitEvent += OnSearchSubmitEvent;

            // Each selection change from the service calls SetInviteToTableButtonActive with its
            // flag, which swaps the invite-to-table and select-invite buttons.
            serviceInviteFriend.OnChangeFriendSelected += SetInviteToTableButtonActive;
        }

        private void OnClickInviteSelectedToTable(IGuiElement el)
        {
            // The popup is closed via OnClickCancel before inviting, and the confirmation popup is
            // shown afterwards.
            OnClickCancel(el);
            serviceInviteFriend.InviteSelectedToTable();
            ShowGameRequestSent();
        }

        private void OnClickInviteAll(IGuiElement el)
        {
            OnClickCancel(el);
            serviceInviteFriend.InviteAll(currentTab);
            // The sent confirmation is skipped for the Facebook tab and shown for any other tab.
            if (currentTab != TypeInviteFriend.INVITE_FACEBOOK)
            {
                ShowGameRequestSent();
            }
        }

        private void ShowGameRequestSent()
        {
            GuiService.ShowGenericPopup(new PopupCommonMessageData(GameDataKey.ViewPopupInviteFriend_InviteSelected_Title.ToLocalizationText(),
                                            GameDataKey.ViewPopupInviteFriend_InviteSelected_Message.ToLocalizationText(), GameDataKey.ButtonOk.ToLocalizationText(), true));
        }


        protected override void OnEnabled()
        {
            SlideIn();
        }

        private void SlideIn()
        {
            buttonTint.SetActive(true);
            // SlideOut puts the background back at HIDE_X before disabling, so every later
            // slide-in that passes HIDE_X and LEFT starts from the same position.
            slide.Move(HIDE_X, SlideTool.Direction.LEFT);
        }

        private void SlideOut()
        {
            // The completion callback hides the tint, resets x and only then disables the popup,
            // so the view stays active until the slide finishes.
            slide.Move(SHOW_X, SlideTool.Direction.RIGHT, () =>
            {
                buttonTint.SetActive(false);
                background.SetLocalPositionX(HIDE_X);
                Disable();
            });
        }

        private void OnSearchSubmitEvent(string input)
        {
            serviceInviteFriend.Search(input, currentTab);
        }

        protected void OnClickPlayWithFriends()
        {
            tabInviteFacebook.SetEnabled(true);
            tabInviteWhatsapp.SetEnabled(true);
            tabPlayWithFriends.SetEnabled(false);

            // The friend list needs both a Facebook login and existing friends. Without them the
            // tab falls back to the empty-list layout with the social login panels.
            if (serviceFacebook.IsLoggedIn && serviceFriend.HasFriends)
            {
                this.SetEmptyListActive(false);

                State.GameState gameState = this.serviceGameState.GameState;
                // At a table the search bar shows with invite-all and the invite-to-table section,
                // whose button reflects the current selection. In the lobby the search bar shows
                // without invite-all. In any other game state only the tab buttons and the
                // empty-list swap above change, and currentTab keeps its previous value.
                if (gameState == State.GameState.TABLE)
                {
                    currentTab = TypeInviteFriend.PLAY_WITH_FRIENDS_GAME;
                    SetSearchBarActive(true, true);
                    serviceInviteFriend.LoadPlayGame();
                    SetInviteToTableActive(true);
                    SetInviteToTableButtonActive(serviceInviteFriend.IsFriendsSelected());
                }
                else if (gameState == State.GameState.LOBBY)
                {
                    currentTab = TypeInviteFriend.PLAY_WITH_FRIENDS_LOBBY;
                    SetSearchBarActive(true, false);
                    serviceInviteFriend.LoadPlayLobby();
                    SetInviteToTableActive(false);
                }
            }
            else
            {
                SetEmptyListActive(true);
                SetSearchBarActive(false, false);
                SetInviteFacebookActive(true);
                SetInviteWhatsappActive(true);
                SetFbOpenFriendList(false);
                SetInviteToTableActive(false);
            }
        }

        private void OnClickShowFBFriendList(IGuiElement element)
        {
            if (serviceFacebook.IsLoggedIn)
            {
                Debug.Log("Show facebook friends list");
                serviceFacebook.ShowPlayerInviteDialog(null);
            }
        }

        /// <summary>
        /// A call with false re-enters with true and returns, so the tab setup below runs exactly
        /// once either way.
        /// </summary>
        protected void OnClickInviteFacebook(bool isReload = false)
        {
            if (!isReload)
            {
                this.OnClickInviteFacebook(true);
                return;
            }

            tabInviteFacebook.SetEnabled(false);
            tabInviteWhatsapp.SetEnabled(true);
            tabPlayWithFriends.SetEnabled(true);

            currentTab = TypeInviteFriend.INVITE_FACEBOOK;
            SetEmptyListActive(true);
            SetInviteWhatsappActive(false);
            // When logged in, the open-friend-list button shows and the Facebook login panel
            // hides; when not logged in, the reverse.
            SetFbOpenFriendList(serviceFacebook.IsLoggedIn);
            SetInviteFacebookActive(!serviceFacebook.IsLoggedIn);
            SetInviteToTableActive(false);
        }

        protected void OnClickInviteWhatsapp()
        {
            tabInviteFacebook.SetEnabled(true);
            tabInviteWhatsapp.SetEnabled(false);
            tabPlayWithFriends.SetEnabled(true);

            // Only the empty-list area with the WhatsApp invite section stays visible. Search,
            // table invite and both Facebook sections are hidden.
            this.SetEmptyListActive(true);
            SetSearchBarActive(false,false);
            SetInviteToTableActive(false);
            SetInviteFacebookActive(false);
            SetFbOpenFriendList(false);
            SetInviteWhatsappActive(true);
        }

        /// <summary>
        /// The two buttons are mutually exclusive: true shows the invite-to-table button and hides
        /// the select-invite one, and false does the reverse.
        /// </summary>
        private void SetInviteToTableButtonActive(bool isActive)
        {
            View.GetElement(ElementsInviteFriends.ButtonInviteTable).SetActive(isActive);
            View.GetElement(ElementsInviteFriends.ButtonSelectInvite).SetActive(!isActive);
        }

        private void SetInviteFacebookActive(bool isActive)
        {
            View.GetElement(ElementsInviteFriends.SocialFacebook).SetActive(isActive);
        }

        private void SetInviteWhatsappActive(bool isActive)
        {
            View.GetElement(ElementsInviteFriends.SocialWhatsapp).SetActive(isActive);
        }

        private void SetInviteToTableActive(bool isActive)
        {
            View.GetElement(ElementsInviteFriends.BackgroundInvite).SetActive(isActive);
        }

        /// <summary>
        /// Invite-all is toggled together with the search bar, and among the callers only the table
        /// state shows it.
        /// </summary>
        private void SetSearchBarActive(bool isActive, bool isInviteAllActive)
        {
            View.GetElement(ElementsInviteFriends.BackgroundSearch).SetActive(isActive);
            View.GetElement(ElementsInviteFriends.ButtonInviteAll).SetActive(isInviteAllActive);
        }

        /// <summary>
        /// EmptySocialNetwork and HasSocialNetwork are swapped so exactly one of them is active.
        /// </summary>
        private void SetEmptyListActive(bool isActive)
        {
            View.GetElement(ElementsInviteFriends.EmptySocialNetwork).SetActive(isActive);
            View.GetElement(ElementsInviteFriends.HasSocialNetwork).SetActive(!isActive);
        }

        private void SetFbOpenFriendList(bool isActive)
        {
            View.GetElement(ElementsInviteFriends.FacebookInviteFriends).SetActive(isActive);
        }
    }
}
