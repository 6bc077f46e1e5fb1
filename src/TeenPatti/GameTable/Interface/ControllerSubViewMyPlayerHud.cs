/*
 * Runs the local player's HUD at the table: the chip balance, the See button, the action bet bar
 * and card sub-views, and the win and level-up banners with screenshot sharing. SetupInterface
 * must run first, because it resolves every element and sub-controller that the other methods use.
 * Status changes arrive in OnUpdatedState, which passes them to the card sub-view and then adjusts
 * the See button, the next-game label and the bet limits. betSettings is the shared state: chips,
 * the seen flag and the turn limits are written into it, and RefreshActionBetBar and HasSeen push
 * it into the bet bar. Delayed UI steps, such as the banner, the screenshot and the experience and
 * level popups, are scheduled through taskManager.
 */
using TeenPatti.GameTable.PlayerSeat;
using BranoVex.Interface;
using TeenPatti.GameTable.ActionBetBar;
using TeenPatti.GameTable.Avatar;
using TeenPatti.Player.Events;
using BranoVex.Player;
using BranoVex.Profile;
using TeenPatti.Data;
using Teenpatti.Interface.Views;
using TeenPatti.Game.Model;
using TeenPatti.Game;
using BranoVex.CardGame.Model;
using BranoVex.Util.TaskManager;
using BranoVex.Image;
using MadPixel.GameServices.GameDate;
using BranoVex.EventDispatcher;
using BranoVex.Device;
using BranoVex.Interface.Element;
using BranoVex.Util.Extension;
using BranoVex.Util;
using BranoVex.SocialPlatforms.Facebook;

namespace TeenPatti.GameTable.Interface {
    public class ControllerSubViewMyPlayerHud : ControllerSubViewPlayerHud, IControllerSubViewMyPlayerHud {
        /// <summary>
        /// Delay after a banner appears before the screenshot is captured; it is below the 3000 ms
        /// banner lifetime, so the capture happens while the banner is on screen.
        /// </summary>
        private const long TAKE_SCREENSHOT_DELAY_MS = 750L;
        
        private readonly IPlayerService playerService;
        private readonly IDevicePlugin devicePlugin;
        private readonly GlobalEventDispatcher ged;
        private readonly IUnityTaskManager taskManager;
        private readonly IServiceFacebook serviceFacebook;
        private readonly TeenPatti.Vibrate.IServiceVibrate serviceVibrate;
        
        private IElementButton buttonSee;
        private IElementLabel labelNextGame;
        private IElementButton chipsBalance;

        private IGuiElement groupWinningInfo;
        private IElementLabel labelWonWith;
        private IElementLabel labelWonWithType;

        private IControllerSubViewActionBetBar controllerActionBetBar;
        private IControllerSubViewMyPlayerCards controllerMyPlayerCards;

        private IElementButton buttonShareWithWhatsApp;
        private IElementButton buttonShareWithFacebook;

        private IGuiElement groupTimer;
        private IGuiElement groupGainedExp;
        private IElementLabel labelExpGained;

        private IGuiElement visualEffectParent;
        private IGuiElement chipsFlyAnimation;
        private IGuiElement starsFlyAnimation;

        private IGuiElement parentProfileImage;
        private IGuiElement parentHudElements;

        /// <summary>
        /// Holds the chip balance, the seen flag and the current bet range that the action bet bar
        /// reads when its buttons are refreshed.
        /// </summary>
        public readonly ManagerActiveBetSettings betSettings = new ManagerActiveBetSettings();

        /// <summary>
        /// PNG of the latest banner screenshot; null until the capture finishes and set back to
        /// null when the banner closes.
        /// </summary>
        private byte[] screenShotPngBytes;

        /// <summary>
        /// Set when the player sees or packs after the round starts; the delayed See reset is
        /// skipped once set.
        /// </summary>
        private bool actedSinceStartGame;

        public ControllerSubViewMyPlayerHud
        (
            IGuiService guiService,
            IUnityTaskManager taskManager,
            IServiceProfile profile,
            IServiceSave save,
            IPlayerService playerService,
            IDevicePlugin devicePlugin,
            GlobalEventDispatcher ged,
            IServiceImage serviceImage,
            IServiceFacebook serviceFacebook,
            IProviderMaterial providerMaterial,
            TeenPatti.Vibrate.IServiceVibrate serviceVibrate
        ) : base(guiService, taskManager, profile, save, serviceImage, providerMaterial) {
            this.ged = ged;
            this.serviceFacebook = serviceFacebook;
            this.serviceVibrate = serviceVibrate;
            this.devicePlugin = devicePlugin;
            this.playerService = playerService;
            this.taskManager = taskManager;
        }

        #region ControllerSubViewPlayerHud
        protected override IManagerStateAvatar InstantiateStateManager()
        {
            return new ManagerStateMyAvatar();
        }
        protected override void SetupInterface()
        {
            base.SetupInterface();

            controllerActionBetBar = this.GetSubViewController<IControllerSubViewActionBetBar>();
			controllerMyPlayerCards = this.GetSubViewController<IControllerSubViewMyPlayerCards>();

            // Placing a bet raises HasBetEvent, which runs ClearTimer and therefore also disables
            // the bet bar.
            controllerActionBetBar.HasBetEvent += this.ClearTimer;

            buttonSee = View.GetElement<IElementButton>(ElementsMyPlayerHud.ElementButtonSee);
            buttonSee.Register(OnClickSee);
            buttonSee.SetActive(false);

            groupTimer = View.GetElement(ElementsMyPlayerHud.GroupTimer);

            labelNextGame = View.GetElement<IElementLabel>(ElementsMyPlayerHud.ElementLabelNextGame);
            labelNextGame.SetActive(false);

            chipsBalance = View.GetElement<IElementButton>(ElementsElementMyPlayerHud.ElementBackground);

            groupWinningInfo = View.GetElement<IGuiElement>(ElementsMyPlayerHud.GroupWinningInfo);

            labelWonWith = View.GetElement<IElementLabel>(ElementsMyPlayerHud.LabelWonWith);
            labelWonWithType = View.GetElement<IElementLabel>(ElementsMyPlayerHud.LabelWonWithType);

            buttonShareWithFacebook = View.GetElement<IElementButton>(ElementsMyPlayerHud.ButtonShareFacebook);
            buttonShareWithWhatsApp = View.GetElement<IElementButton>(ElementsMyPlayerHud.ButtonShareWhatsApp);

            groupGainedExp = View.GetElement<IGuiElement>(ElementsMyPlayerHud.GroupExpGained);
            labelExpGained = View.GetElement<IElementLabel>(ElementsMyPlayerHud.ElementLabelGainedExp);
            // The XP group, the chip and star fly effects and the See button start hidden and are
            // shown only by the handlers below.
            groupGainedExp.SetActive(false);

            visualEffectParent = View.GetElement<IGuiElement>(ElementsElementMyPlayerHud.GroupVisualEffects);
            chipsFlyAnimation = View.GetElement<IGuiElement>(ElementsElementMyPlayerHud.ElementChipsFlying);
            starsFlyAnimation = View.GetElement<IGuiElement>(ElementsElementMyPlayerHud.ElementStarsFlying);
            chipsFlyAnimation.SetActive(false);
            starsFlyAnimation.SetActive(false);

            parentHudElements = View.GetElement(ElementsElementMyPlayerHud.GroupHudElements);
            parentProfileImage = View.GetElement(ElementsElementMyPlayerHud.Image);
        }

        protected override void RegisterClickHandler() {
            base.RegisterClickHandler();

            chipsBalance.Register(OnClickChipsBalance);
            buttonShareWithFacebook.Register(OnClickShareWithFacebook);
            buttonShareWithWhatsApp.Register(OnClickShareWithWhatsApp);
        }

        private void OnClickChipsBalance(IGuiElement obj) {
            GuiService.OpenPopup<TeenPatti.IAP.ControllerPopupIAP>();
        }

        protected override void OnEnabled()
        {
            base.OnEnabled();

            // The share buttons and the win banner are reset each time the HUD is enabled.
            EnableSocialSharingButtons(false);
            groupWinningInfo.SetActive(false);

            // Pairs with RemoveListener in OnDisabled, so the listener is registered only while
            // this HUD is enabled.
            ged.AddListener(this);
        }
        private void EnableSocialSharingButtons(bool enable) {
            if (enable) {
                // Facebook sharing is offered only when the player has a non-empty FacebookId.
                bool activateFb =
                    playerService != null && playerService.MyPlayerData.PlayerInfo.FacebookId != string.Empty;
                buttonShareWithFacebook.SetActive(activateFb);

                bool activateWhatsApp = devicePlugin != null && devicePlugin.IsWhatsAppInstalled();
                buttonShareWithWhatsApp.SetActive(activateWhatsApp);
            }
            else {
                buttonShareWithFacebook.SetActive(false);
                buttonShareWithWhatsApp.SetActive(false);
            }
        }

        protected override void OnDisabled()
        {
            base.OnDisabled();

            ged.RemoveListener(this);
        }

        private void OnClickShareWithFacebook(IGuiElement obj) {
            // The callback returns true while the screenshot is still missing and false once it
            // has been posted, so the task keeps checking until the capture finishes.
            taskManager.AddRepetableTask(() => {
                var screenShotComplete = screenShotPngBytes != null;
                if (screenShotComplete) {
                    serviceFacebook.PostScreenShot(screenShotPngBytes);
                }

                return !screenShotComplete;
            });
        }

        private void OnClickShareWithWhatsApp(IGuiElement obj) {
            // Same wait-for-screenshot pattern as the Facebook handler, but it sends the PNG
            // through the device plugin's WhatsApp call.
            taskManager.AddRepetableTask(() => {
                var screenShotComplete = screenShotPngBytes != null;
                if (screenShotComplete) {
                    devicePlugin.SendWhatsAppMessage("Hey, I just won a game in Calleza TeenPatti 3D!", screenShotPngBytes);
                }

                return !screenShotComplete;
            });
        }

        private void OnClickSee(IGuiElement el)
        {
            // Marking the action here stops the delayed reset scheduled at START_GAME from showing
            // the See button again.
            actedSinceStartGame = true;
            UpdateSeeButton(true);
            // HasSeen doubles the bet limits before the bet bar is told the player clicked See,
            // and the cards wait for the server's see response.
            HasSeen();

            controllerActionBetBar.ClickSeeButton();
			controllerMyPlayerCards.UpdateState(TypePlayerStatus.WAITING_FOR_SEE_RESPONSE);
        }

        public override void UpdateGamePlayer(IPlayerGameData gamePlayer)
        {
            base.UpdateGamePlayer(gamePlayer);

            // In non-SNG games the label follows the player's Chips; in SNG games it follows
            // TableChips. Unsubscribing from the other source keeps only one of them driving
            // SetChips.
            if (!gamePlayer.IsSNG)
            {
                SetChips(gamePlayer.PlayerInfo.Chips.Data);

                gamePlayer.PlayerInfo.Chips.OnUpdatedEvent += SetChips;
                gamePlayer.PlayerInfo.TableChips.OnUpdatedEvent -= SetChips;
            }
            else
            {
                SetChips(gamePlayer.PlayerInfo.TableChips.Data);

                gamePlayer.PlayerInfo.Chips.OnUpdatedEvent -= SetChips;
                gamePlayer.PlayerInfo.TableChips.OnUpdatedEvent += SetChips;
            }

            betSettings.UpdateSeen(gamePlayer.IsSeen);
        }

        protected override void SetChips(long chips)
        {
            // Zero or negative values are ignored, so the label and betSettings keep the last
            // positive balance.
            if(chips <= 0)
            {    
                return;
            }

            CheckGamePlayer();

            LabelChips.SetText(chips.IndianCommaFormat());

            betSettings.UpdateChips(chips);

            // The bet bar is refreshed with the new balance only when it is already enabled, so a
            // chip update never opens it outside the player's turn.
            if(controllerActionBetBar.Enabled)
            {
                RefreshActionBetBar();
            }
        }

        public override void TimedOut()
        {
            controllerActionBetBar.Disable();
        }

        public override void SetSideShowCards(ICard[] cardsData)
        {
            CheckGamePlayer();

			controllerMyPlayerCards.SetCards(cardsData);
        }

        public override void SetCards(ICard[] cardsData)
        {
            CheckGamePlayer();

			controllerMyPlayerCards.SetCards(cardsData);
        }

        public override void PotLoser()
        {
            UpdateState(TypePlayerStatus.SEEN);
        }

        private void ShowChipsFlyAnimation() {
            chipsFlyAnimation.SetActive(true);
            taskManager.AddTask(() => {
                chipsFlyAnimation.SetActive(false);
            }, 2000L);
        }

        public override void PotWinner()
        {
            UpdateState(TypePlayerStatus.SEEN);
        }

        /// <summary>
        /// A side-show loser is shown as packed, while pot and side-show winners and pot losers are
        /// shown as seen.
        /// </summary>
        public override void SideShowLoser()
        {
            UpdateState(TypePlayerStatus.PACKED);
        }

        public override void SideShowWinner()
        {
            UpdateState(TypePlayerStatus.SEEN);
        }
        private void OpenIAPPopup(IGuiElement el)
        {
            GuiService.OpenPopup<TeenPatti.IAP.IControllerPopupIAP>();
        }
        public override void ClearTimer()
        {
            base.ClearTimer();

            controllerActionBetBar.Disable();
        }

        public override void StartTurn(ActiveTurnSettings activeTurnSettings)
        {
            // Each new turn vibrates the device, clears the raised flag and reopens the bet bar
            // with the turn's limits.
            base.StartTurn(activeTurnSettings);
            
            serviceVibrate.Vibrate();
            betSettings.UpdateRaised(false);
            RefreshActionBetBar();
        }

        public override void ShowRewardInfo(GameRewardType grt) {
            ShowChipsFlyAnimation();
            // The chip fly effect lasts 2000 ms. The "won with" line is shown for every reward
            // type except BIG_WIN.
            ShowBigRegMessage(grt.ToUserFriendlyString(), grt != GameRewardType.BIG_WIN);
        }

        public override void EnableSideShow()
        {
            // Switches this turn's show option to side show and rebuilds the bet bar buttons to
            // match.
            ActiveTurnSettings.ShowOptions = ShowOptions.SIDESHOW;
            RefreshActionBetBar();
        }
        private void RefreshActionBetBar()
        {
            // The range runs from MinBet to MaxBet, with the selected bet starting at MinBet.
            betSettings.UpdateBet(ActiveTurnSettings.MinBet, ActiveTurnSettings.MaxBet, ActiveTurnSettings.MinBet);

            controllerActionBetBar.RefreshButtons(ActiveTurnSettings.ShowOptions, betSettings);
            controllerActionBetBar.Enable();
        }
        protected override void OnUpdatedState(TypePlayerStatus status, StateAvatar state)
        {
            // The card sub-view gets every status before the HUD-specific handling below.
            controllerMyPlayerCards.UpdateState(status);
            UnityEngine.Debug.Log("#player OnUpdateState my player: " + status);
            switch (status)
            {
                case TypePlayerStatus.GAME_LOSER:
                    PotLoser();
                    break;
                case TypePlayerStatus.GAME_WINNER:
                    PotWinner();
                    break;
                case TypePlayerStatus.START_GAME:
                    // UpdateSeeButton(false) shows the See button, and the next line hides it
                    // again. After 2500 ms the button reappears unless the player has seen or
                    // packed by then.
                    UpdateSeeButton(false);
                    buttonSee.SetActive(false);
                    this.SetLabelNextGameActive(false);
                    actedSinceStartGame = false;

                    taskManager.AddTask(() => {
                        if (!actedSinceStartGame) {
                            UpdateSeeButton(false);
                        }
                    }, 2500);
                    break;
                case TypePlayerStatus.BLIND:
                    UpdateSeeButton(false);
                    this.SetLabelNextGameActive(false);
                    break;

                case TypePlayerStatus.PACKED:
                case TypePlayerStatus.TIMED_OUT:
                    // Packing or timing out counts as acting, so the START_GAME delay leaves the
                    // See button hidden.
                    actedSinceStartGame = true;
                    UpdateSeeButton(true);
                    this.SetLabelNextGameActive(false);
                    break;
                case TypePlayerStatus.SEEN:
                    UpdateSeeButton(true);
                    this.SetLabelNextGameActive(false);
                    HasSeen();
                    break;
                case TypePlayerStatus.WAITING_FOR_NEXT_ROUND:
                    this.SetLabelNextGameActive(true);
                    UpdateSeeButton(true);
                    break;
                case TypePlayerStatus.WAITING_FOR_PLAYERS:
                    this.SetLabelNextGameActive(false);
                    UpdateSeeButton(true);
                    // With no round in progress, the turn timer is cleared and the bet bar
                    // disabled.
                    ClearTimer();
                    break;
                default:
                    this.SetLabelNextGameActive(false);
                    break;
            }
        }

        private void HasSeen()
        {
            // Without active turn settings there are no limits to scale, and the bet bar is left
            // unchanged.
            if(ActiveTurnSettings != null)
            {           
                // A seen player's limits are twice the blind limits; for example, MinBet 100 and
                // MaxBet 1600 become 200 and 3200, and the selected bet starts at 200.
                long newMin = System.Convert.ToInt64(ActiveTurnSettings.MinBet * 2);
                long newMax = System.Convert.ToInt64(ActiveTurnSettings.MaxBet * 2);

                betSettings.UpdateBet(newMin, newMax, newMin);

                controllerActionBetBar.RefreshButtons(ActiveTurnSettings.ShowOptions, betSettings);
            }
        }
        private void UpdateSeeButton(bool isSeen)
        {
            // Nothing changes until a non-empty game player is assigned; after that, the See
            // button is visible only while the player is unseen.
            if (GamePlayer != null && !GamePlayer.IsEmpty)
            {
                GamePlayer.IsSeen = isSeen;
                buttonSee.SetActive(!isSeen);
                betSettings.UpdateSeen(isSeen);
            }
        }
        #endregion


        #region HANDLING EVENTS
        [EventListener]
        void OnGainedExp(EventGainedExp evnt) {
            // One second after the event, "+N XP" is shown and pulsed at 1.1× scale four times
            // over 0.5 s steps, then the group disables itself.
            taskManager.AddTask(() => {
                groupGainedExp.SetActive(true);
                labelExpGained.SetText("+" + evnt.GainedExp + " XP");
                groupGainedExp.Tween(0.5f)
                    .TweenScaleX(1.1f).TweenScaleY(1.1f)
                    .SetLoopPingLong().SetLoopCount(4).SetDisableOnComplete()
                    .Start();
            }, 1000L);
        }

        private void SetLabelNextGameActive(bool isActive) {
            // The next-game label and the timer group are mutually exclusive, and they are toggled
            // only when the requested state differs.
            if (labelNextGame.IsActive != isActive) {
                labelNextGame.SetActive(isActive);
                groupTimer.SetActive(!isActive);
            }
        }
        
        [EventListener]
        void OnLeveledUp(EventLeveledUp evnt) {
            // The level banner appears 3000 ms after the event; the star effect shows with it and
            // is hidden 3000 ms later, 6000 ms after the event.
            taskManager.AddTask(() => {
                ShowBigRegMessage("LEVEL " + evnt.LevelInfo.Level);
                starsFlyAnimation.SetActive(true);
                taskManager.AddTask(() => starsFlyAnimation.SetActive(false), 3000L);
            }, 3000L);
        }

        private void ShowBigRegMessage(string message, bool showWinWith = false) {
            groupWinningInfo.SetActive(true);
            // The banner temporarily replaces the profile image and the HUD elements.
            EnableMyPlayerHudElements(false);

            labelWonWith.SetActive(showWinWith);
            labelWonWithType.SetText(message);

            groupWinningInfo.Tween(1f)
                .TweenScaleX(1.0f).TweenScaleY(1.0f)
                .SetLoopPingLong().SetLoopCount(3).SetDisableOnComplete()
                .Start();
            EnableSocialSharingButtons(true);

            // Timeline: share buttons at 0 ms, screenshot capture starting at 750 ms, and at 3000
            // ms the HUD is restored, the share buttons are hidden and the captured bytes are
            // cleared.
            taskManager.AddTask(() => {
                taskManager.StartCoroutine(ScreenShot.TakeFastPngScreenShot(bytes => {
                    screenShotPngBytes = bytes;
                }));
            }, TAKE_SCREENSHOT_DELAY_MS);

            taskManager.AddTask(() => {
                EnableMyPlayerHudElements(true);
                EnableSocialSharingButtons(false);

                screenShotPngBytes = null;
            }, 3000L);
        }

        public void PlayerBetStatus(bool enabled)
        {
        }

        private void EnableMyPlayerHudElements(bool status) {
            parentProfileImage.SetActive(status);
            parentHudElements.SetActive(status);
        }
        #endregion

    }
}
