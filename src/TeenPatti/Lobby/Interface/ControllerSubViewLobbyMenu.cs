/*
 * Wires the lobby's menu tiles and keeps their order. Every tile click first closes the variations
 * panel, except the variations tile, which toggles it. The click then runs the tile's own action:
 * logging in, opening a popup or broadcasting a join-game request. Login, game-request and config
 * events show or hide tiles and then reorder them by games played and paying status once the lobby
 * view is enabled.
 */
using CmnTools.Suice;
using System;
using BranoVex.Auth;
using BranoVex.Auth.Event;
using BranoVex.Interface;
using System.Linq;
using Teenpatti.Interface.Views;
using BranoVex.Interface.Views;
using TeenPatti.GameRequests;
using BranoVex.Interface.Element;
using TeenPatti.PrivateTables;
using TeenPatti.IAP;
using TeenPatti.PopupOutOfChips.Interface;
using BranoVex.Player;
using BranoVex.EventDispatcher;
using TeenPatti.Data;
using TeenPatti.Lobby.TilesConfig;
using TeenPatti.PopupInviteFriends.Interface;
using TeenPatti.SNG;
using TeenPatti.HowToPlay;
using TeenPatti.Config;

namespace TeenPatti.Lobby.Interface {
    [Singleton]
    public class ControllerSubViewLobbyMenu : GuiSubViewController<ControllerLobby, IControllerSubViewLobbyMenu>, IControllerSubViewLobbyMenu {
        readonly IGuiService guiService;
        readonly IServiceSave serviceSave;
        readonly IServiceLogin serviceLogin;
        readonly IPlayerService servicePlayer;
        readonly IGlobalEventDispatcher eventDispatcher;
        readonly IServicePrivateTable servicePrivateTable;

        /// <summary>
        /// Slot i holds the button for the i-th ElementsSubViewMenu value, because UpdateTilesOrder
        /// pairs enum positions with array slots.
        /// </summary>
        private IElementButton[] menuButtons = new IElementButton[10];

        /// <summary>
        /// Tracks whether the variations sub-view is enabled so that ShowVariation can toggle it.
        /// </summary>
        bool isVariationsOpen;

        [Inject]
        public ControllerSubViewLobbyMenu (IGuiService guiService, IPlayerService servicePlayer, IGlobalEventDispatcher eventDispatcher, IServiceLogin serviceLogin, IServiceSave serviceSave, IServicePrivateTable servicePrivateTable) : base(guiService) {
            this.guiService = guiService;
            this.serviceSave = serviceSave;
            this.serviceLogin = serviceLogin;
            this.servicePlayer = servicePlayer; 
            this.eventDispatcher = eventDispatcher;
            this.servicePrivateTable = servicePrivateTable;
        }

        IGuiElement ScrollParent {
            get { 
                return View.GetElement(ElementsSubViewMenu.ScrollContent);
            }
        }

        IElementLabel GameRequestsCount {
            get {
                return View.GetElement<IElementLabel>(ElementsSubViewMenu.LabelGameInviteCount);
            }
        }
        
        protected override void SetupInterface() {
            // Slots are filled by enum position, not in listing order. Each index here must keep
            // matching its ElementsSubViewMenu value.
            menuButtons[2] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonHighLimit);
            menuButtons[6] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonPlayNow);
            menuButtons[8] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonPlayVariation);
            menuButtons[7] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonPlayTourney);
            menuButtons[5] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonCallezaContest);
            menuButtons[9] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonPrivateTable);
            menuButtons[3] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonHowToPlay);
            menuButtons[0] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonFacebookConnect);
            menuButtons[1] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonGameRequest);
            menuButtons[4] = View.GetElement<IElementButton>(ElementsSubViewMenu.ButtonInviteFriends);

            // The variations tile has no action of its own. Its isShowVar flag makes
            // RegisterButton toggle the panel instead of closing it.
            RegisterButton(menuButtons[8], () => { }, true);
            RegisterButton(menuButtons[0], serviceLogin.LoginFacebook);
            RegisterButton(menuButtons[3], () => guiService.OpenPopup<ControllerPopupHowToPlay>());
            RegisterButton(menuButtons[1], () => guiService.OpenPopup<GameRequest.ControllerPopupGameRequests>());
            RegisterButton(menuButtons[4], OnClickInviteFacebookFriends);
            RegisterButton(menuButtons[9], OnClickPrivateTable);
            // The tourney tile opens the SNG join popup and calls Show on it once it is open.
            RegisterButton(menuButtons[7], () => guiService.OpenPopup<ControllerPopupJoinSNG>((controller) => controller.Show()));
            // Play now and high limit both request a Teen Patti table; they differ only in
            // NoLimitTable, which is false for play now and true for high limit.
            RegisterButton(menuButtons[6], () => eventDispatcher.BroadcastEvent(new Events.EventLobbyRequestJoinGame() { NoLimitTable = false, GameType = Game.TeenPattiGameType.TEENPATTI }));
            RegisterButton(menuButtons[2], () => eventDispatcher.BroadcastEvent(new Events.EventLobbyRequestJoinGame() { NoLimitTable = true, GameType = Game.TeenPattiGameType.TEENPATTI }));
            // The variations panel hides itself whenever the lobby opens; the toggle follows it.
            GuiService.RegisterViewOnEnabledEvent<ControllerLobby>(() => isVariationsOpen = false);
            // The invite count stays blank until the first game-request update fills it.
            GameRequestsCount.SetText(string.Empty);

            // Hide un-implemented features
            menuButtons[5].SetActive(false);
        }

        private void OnClickInviteFacebookFriends() {
            guiService.OpenPopup<ControllerPopupInviteFriends>((controller) => controller.SetTabInviteFriends());
        }
        
        /// <summary>
        /// Example: with 500 chips and templates with pot limits of 1000 and 400, the 400 template
        /// matches and the create popup opens. With 300 chips, or with no templates at all, Any is
        /// false and the out-of-chips popup opens.
        /// </summary>
        private void OnClickPrivateTable() {
            // When the chips cover no template's pot limit, a private table is not offered; the
            // out-of-chips popup opens at package index 0 instead.
            if (servicePrivateTable.Templates.Any(template => servicePlayer.GetPlayerChips() >= template.PotLimit))
                guiService.OpenPopup<ControllerPopupCreatePrivateTable>();
            else
                GuiService.OpenPopup<ControllerPopupOutOfChips>((c) => c.UpdateIAPPackage(0));
        }
        
        /// <summary>
        /// Every menu click first updates the variations panel: true toggles it, false closes it.
        /// Then the tile's action runs.
        /// </summary>
        private void RegisterButton(IElementButton button, Action callback, bool isShowVar = false) {
            button.Register((IGuiElement el) => {
                ShowVariation(isShowVar);
                callback();
            });
        }

        /// <summary>
        /// After an auth response the invite tile is shown, and the Facebook connect tile is shown
        /// only while logged in as a guest. Reordering is deferred through ExecuteWhenViewIsEnabled
        /// until the lobby view is enabled.
        /// </summary>
        [EventListener]
        public void OnLoginUpdated(EventAuthResponse auth) {
            menuButtons[4].SetActive(true);
            menuButtons[0].SetActive(serviceLogin.IsLoggedInAsGuest);
            GuiService.ExecuteWhenViewIsEnabled<ControllerLobby>(() => UpdateTilesOrder());
        }

        [EventListener]
        public void OnGameRequestUpdated(GameRequestSettings request) {
            GameRequestsCount.SetText(request.GetIconRequestCount());
            menuButtons[1].SetActive(request.HasRequests);
            GuiService.ExecuteWhenViewIsEnabled<ControllerLobby>(() => UpdateTilesOrder());
        }

        [EventListener]
        public void OnConfigUpdated(ConfigSettings config) {
            menuButtons[7].SetActive(config.IsShowSNG);
            menuButtons[2].SetActive(config.IsShowHighLimit);
            menuButtons[8].SetActive(config.IsShowVariations);
            menuButtons[9].SetActive(config.IsShowPrivateTables);

            if (!config.IsShowVariations)
                ShowVariation(false);

            GuiService.ExecuteWhenViewIsEnabled<ControllerLobby>(() => UpdateTilesOrder());
        }

        /// <summary>
        /// Example: if GetOrderedTiles returns PlayNow then HighLimit, the PlayNow button becomes
        /// sibling 0 and the HighLimit button sibling 1. Enum values missing from the order are not
        /// moved directly.
        /// </summary>
        private void UpdateTilesOrder() {
            var buttons = (ElementsSubViewMenu[])Enum.GetValues(typeof(ElementsSubViewMenu));
            var orders = LobbyTilesConfiguration.GetOrderedTiles(servicePlayer.GetGamesPlayed(), serviceSave.IsPayingUser);
            
            for (var i = 0; i < buttons.Length; i++) {
                if (orders.Contains(buttons[i])) {
                    menuButtons[i].Transform.SetSiblingIndex(Array.FindIndex(orders, (tile) => { return tile == buttons[i]; }));
                }
            }
        }
        
        /// <summary>
        /// true toggles the panel and false closes it. Enable and Disable update the flag and the
        /// sub-view together, so the two stay in step.
        /// </summary>
        void ShowVariation(bool isShow) { 
            if(isShow) {
                if(isVariationsOpen)
                    DisableVariations();
                else
                    EnableVariations();
            } else {
                DisableVariations();
            }
        }

        void EnableVariations() {
            isVariationsOpen = true;
            GuiService.EnableSubView<ControllerLobby, IControllerSubViewLobbyVariation>();
        }

        void DisableVariations() {
            isVariationsOpen = false;
            GuiService.DisableSubView<ControllerLobby, IControllerSubViewLobbyVariation>();
        }

        public override Enum GetViewName() {
            return ElementsViewCommonLobby.SubViewMenu;
        }
    }
}
