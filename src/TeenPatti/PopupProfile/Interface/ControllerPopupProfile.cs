/*
 * Drives the profile popup, showing or hiding the edit, gift and report-abuse buttons and the gold
 * and chip groups according to where the profile was opened. RegisterClickHandler caches these
 * elements and wires the buttons, so it must run before UpdateProfileType or OnUpdateProfileInfo
 * touch them. Table-info and config-update packets keep the latest game config, which
 * OnUpdateProfileInfo uses to hide an opponent's balances at the game table. Callers set SeatIndex
 * and PlayerId, and the gift shop and report-abuse actions use them.
 */
namespace TeenPatti.PopupProfile.Interface
{
    using CmnTools.Suice;
    using BranoVex.Interface;
    using BranoVex.Interface.Common.PopupConfirmation;
    using BranoVex.Interface.Common.PopupProfile;
    using BranoVex.Interface.Element;
    using BranoVex.Interface.Views;
    using BranoVex.Network;
    using BranoVex.Network.Packets;
    using System;
    using TeenPatti.Gift;
    using TeenPatti.Interface;
    using TeenPatti.Network.Packets;

    [Singleton]
    public class ControllerPopupProfile : CommonControllerPopupProfile, IControllerPopupProfile
    {
        private IElementButton ButtonGift;
        private IElementButton ButtonEdit;
        private IElementButton ButtonReportAbuse;
        private IGuiElement GroupGold, GroupChips;
        private readonly IGuiService guiService;
        private TeenpattiGameConfig gameConfig;

        /// <summary>
        /// Can only be written from outside; it is read when the gift shop opens.
        /// </summary>
        public int SeatIndex { private get; set; }

        /// <summary>
        /// Sent as the abuser id when abuse is reported.
        /// </summary>
        public long PlayerId { get; set; }

        /// <summary>
        /// Set only by UpdateProfileType; true for the two own-player profile types.
        /// </summary>
        public bool IsMyPlayerProfile { get; private set; }

        [Inject]
        public ControllerPopupProfile(IGuiService guiService, IConnection connection)
            : base(guiService, connection)
        {
            this.guiService = guiService;
        }

        protected override void RegisterClickHandler()
        {
            // Base registration runs first; the element fields below stay null until this method
            // has run.
            base.RegisterClickHandler();
            this.ButtonGift = View.GetElement<IElementButton>(ElementsProfile.ButtonGift);
            this.ButtonEdit = View.GetElement<IElementButton>(ElementsProfile.ButtonEdit);
            this.ButtonReportAbuse = View.GetElement<IElementButton>(ElementsProfile.ButtonReportAbuse);
            this.GroupGold = View.GetElement(Teenpatti.Interface.Views.ElementsViewPopupProfile.GroupGold);
            this.GroupChips = View.GetElement(Teenpatti.Interface.Views.ElementsViewPopupProfile.GroupChips);
            this.ButtonGift.Register(this.OpenGifts, false);
            this.ButtonEdit.Register(this.OpenEditAvatar, false);
            this.ButtonReportAbuse.Register(this.OpenReportAbuse, false);
        }

        protected override void OnUpdateProfileInfo(IProfileInfoData infoData)
        {
            // Hides both balance groups only when the game table view is open, the profile is not
            // the player's own, a config has arrived and it is not limited. If no config has
            // arrived yet, nothing is hidden.
            if (this.guiService.IsViewOpen<GameTable.Interface.ControllerGameTable>() && !this.IsMyPlayerProfile && this.gameConfig != null && !this.gameConfig.IsLimited)
            {
                // This only hides; UpdateProfileType sets the visibility again on its next call.
                this.GroupChips.SetActive(false);
                this.GroupGold.SetActive(false);
            }
        }

        [PacketListener]
        public void OnGameConfigUpdated(SM_GAME_CONFIG_UPDATE packet)
        {
            // This handler and OnTableInfo overwrite the same field, so the config from whichever
            // packet came last wins.
            gameConfig = packet.config;
        }

        [PacketListener]
        public void OnTableInfo(SM_TABLE_INFO packet)
        {
            gameConfig = packet.config;
        }

        public override void UpdateProfileType(TypeProfile profileType)
        {
            // Profile types not listed here leave the button and group visibility as it was.
            switch (profileType)
            {
                // Own player at the table: edit, gift, gold and chips are shown and report is
                // hidden.
                case TypeProfile.GAMETABLE_MY_PLAYER:
                this.IsMyPlayerProfile = true;
                this.ButtonEdit.SetActive(true);
                this.ButtonGift.SetActive(true);
                this.ButtonReportAbuse.SetActive(false);
                this.GroupGold.SetActive(true);
                this.GroupChips.SetActive(true);
                break;
                // Opponent at the table: gift, report and chips are shown; edit and gold are
                // hidden.
                case TypeProfile.GAMETABLE_OPPONENT_PLAYER:
                this.IsMyPlayerProfile = false;
                this.ButtonEdit.SetActive(false);
                this.ButtonGift.SetActive(true);
                this.ButtonReportAbuse.SetActive(true);
                this.GroupGold.SetActive(false);
                this.GroupChips.SetActive(true);
                break;
                case TypeProfile.LEADERBOARD_PLAYER:
                this.IsMyPlayerProfile = false;
                this.ButtonEdit.SetActive(false);
                this.ButtonGift.SetActive(false);
                this.ButtonReportAbuse.SetActive(false);
                this.GroupGold.SetActive(false);
                this.GroupChips.SetActive(true);
                break;
                // Own player in the lobby: the same as the table case but without the gift button.
                case TypeProfile.LOBBY_MY_PLAYER:
                this.IsMyPlayerProfile = true;
                this.ButtonEdit.SetActive(true);
                this.ButtonGift.SetActive(false);
                this.ButtonReportAbuse.SetActive(false);
                this.GroupGold.SetActive(true);
                this.GroupChips.SetActive(true);
                break;
                // Profile from a server response: every button and both balance groups are hidden.
                case TypeProfile.INVITE_FRIEND:
                this.IsMyPlayerProfile = false;
                this.ButtonEdit.SetActive(false);
                this.ButtonGift.SetActive(false);
                this.ButtonReportAbuse.SetActive(false);
                this.GroupGold.SetActive(false);
                this.GroupChips.SetActive(false);
                break;
            }
        }

        private void OpenReportAbuse(IGuiElement el)
        {
            // Hidden at once, so one opening can send only one report; the opponent case of
            // UpdateProfileType shows the button again.
            this.ButtonReportAbuse.SetActive(false);
            this.connection.SendPacket(new CM_REPORT_ABUSE { abuserPlayerId = this.PlayerId });
            // Confirms the report with a generic popup built from the localized title, message and
            // OK texts.
            this.guiService.ShowGenericPopup(new PopupCommonMessageData(BranoVex.Data.GameDataKeyHelper.ToLocalizationText(GameDataKey.ReportAbuse_Title), BranoVex.Data.GameDataKeyHelper.ToLocalizationText(GameDataKey.ReportAbuse_Message), BranoVex.Data.GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk), true), true, null, null);
        }

        private void OpenEditAvatar(IGuiElement el)
        {
            // Disables this popup before opening the avatar editor popup.
            this.Disable();
            GuiService.OpenPopup<PopupEditAvatar.Interface.ControllerPopupEditAvatar>(null, false, false);
        }

        private void OpenGifts(IGuiElement el)
        {
            GuiService.OpenPopup<ControllerGiftShop>(controller =>
           {
               // SeatIndex is cast to byte, so it must lie between 0 and 255 to arrive unchanged.
               controller.SetPlayerData((byte)this.SeatIndex, this.IsMyPlayerProfile);
           }, true, false);
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupProfile;
        }
    }
}
