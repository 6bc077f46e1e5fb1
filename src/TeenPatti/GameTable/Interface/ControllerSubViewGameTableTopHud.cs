/*
 * Runs the top bar of the game table: the back, chat, avatar-toggle, buy-chips and game-requests
 * buttons. SetupInterface looks up the view elements and registers their click handlers. The
 * game-requests button starts hidden and is shown or hidden only by the game-request event
 * handler. The chat button is gated twice: first by a side-show-loser flag that other code sets
 * through two public methods, then by the saved chat setting.
 */
using UnityEngine;
using BranoVex.Interface;
using BranoVex.EventDispatcher;
using BranoVex.Setting;
using TeenPatti.GameRequests;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Chat;
using BranoVex.Data;
using CmnTools.Suice;
using TeenPatti.GameTable.Interface;
using TeenPatti.Data;
using BranoVex.Interface.Element;

namespace TeenPatti.GameTable.Interface
{
    [Singleton]
    public class ControllerSubViewGameTableTopHud : GuiSubViewController<ControllerGameTable, IControllerSubViewGameTableTopHud>, IControllerSubViewGameTableTopHud
    {
        private readonly IServiceSave serviceSave;
        private readonly DataCommonSetting settings;

        private readonly IGlobalEventDispatcher eventDispatcher;
        private readonly IControllerSubViewGameTableMenu gameMenu;

        private IElementButton ButtonGameRequests;

        private IElementLabel GameRequestsCount;

        /// <summary>
        /// While true, the chat button shows a "chat disabled" message instead of opening chat; it
        /// starts false and changes only through DisableChatForSideShowLoser and
        /// EnableChatForSideShowLoser.
        /// </summary>
        private bool isChatDisabledForSideShowLoser = false;

        [Inject]
        public ControllerSubViewGameTableTopHud(IGuiService guiService, IGlobalEventDispatcher eventDispatcher, IServiceSave serviceSave, DataCommonSetting settings,
            IControllerSubViewGameTableMenu gameMenu)
            : base(guiService)
        {
            this.gameMenu = gameMenu;
            this.settings = settings;
            this.serviceSave = serviceSave;
            this.eventDispatcher = eventDispatcher;
        }

        protected override void SetupInterface()
        {
            ButtonGameRequests = View.GetElement<IElementButton>(Teenpatti.Interface.Views.ElementsSubViewTopHud.ElementGamRequestButton);
            GameRequestsCount = View.GetElement<IElementLabel>(Teenpatti.Interface.Views.ElementsSubViewTopHud.GameRequestsCount);

            // The button starts hidden so it stays invisible until a GameRequestSettings event
            // reports pending requests.
            ButtonGameRequests.Register(OnClickGameRequests);
            ButtonGameRequests.SetActive(false);

            // The back button does not leave the table; OnClickMenu slides out the game menu.
            View.GetElement<IElementButton>(ElementsGameTableTopHud.ElementBackButton).Register(OnClickMenu);
            View.GetElement<IElementButton>(ElementsGameTableTopHud.ElementChatButton).Register(OnClickChatPopup);
            View.GetElement<IElementButton>(ElementsGameTableTopHud.ElementToggleAvatarMode).Register(OnClickToggleAvatar);
            View.GetElement<IElementButton>(ElementsGameTableTopHud.ElementBuyChipsButton).Register(OnClickBuyChips);
        }
        protected override void OnEnabled()
        {
            base.OnEnabled();
        }
        protected override void OnDisabled()
        {
            base.OnDisabled();
        }
        public void DisableChatForSideShowLoser()
        {
            isChatDisabledForSideShowLoser = true;
        }
        public void EnableChatForSideShowLoser()
        {
            isChatDisabledForSideShowLoser = false;
        }
        [EventListener]
        public void OnUpdateGameRequest(GameRequestSettings requests)
        {
            // Requests that arrive while the table view is closed are dropped, and the label and
            // button keep their previous state until the next event.
            if(!GuiService.IsViewOpen<ControllerGameTable>())
            {
                return;
            }
            GameRequestsCount.SetText(requests.Count);
            // The count label is always updated, but the button is shown only when HasRequests is
            // true.
            ButtonGameRequests.SetActive(requests.HasRequests);
        }
        private void OnClickGameRequests(IGuiElement obj)
        {
            GuiService.OpenPopup<TeenPatti.GameRequest.ControllerPopupGameRequests>();
        }
        private void OnClickToggleAvatar(IGuiElement el)
        {
            // Flips the saved avatar mode by writing back the opposite of its current value.
            serviceSave.SetAvatarMode(!serviceSave.IsAvatarOn);
        }

        private void OnClickMenu(IGuiElement el)
        {
            gameMenu.SlideOut();
        }
        private void OnClickBuyChips(IGuiElement el)
        {
            GuiService.OpenPopup<TeenPatti.IAP.ControllerPopupIAP>();
        }

        private void OnClickChatPopup(IGuiElement el)
        {
            // This check comes before the chat-setting check, so a side-show loser gets the
            // disabled message even when chat is switched on.
            if(isChatDisabledForSideShowLoser)
            {
                GuiService.ShowGenericPopup(new PopupCommonMessageData(
                    GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.ViewPopupChat_Disabled_Title),
                    GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.ViewPopupChat_DisabledSideShow_Message),
                    GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.ButtonOk), true)
                    );
                return;
            }

            // When the saved chat setting is on, the chat popup opens directly.
            if (settings.ChatData.Data)
            {
                GuiService.OpenPopup<BranoVex.Interface.Common.PopupChat.CommonControllerPopupChat>(null, true, false);
            }
            else
            {
                // When chat is off, the player is asked first; on confirm, EventChatStatus with
                // ChatEnabled = true is broadcast before the popup opens, and declining does
                // nothing.
                GuiService.ShowConfirmationPopup(new PopupCommonConfirmationData(
                    GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.GameTable_Chat_MessageTitle),
                    GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.GameTable_Chat_Message),
                    GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.GameTable_Chat_ButtonConfirm), GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.ButtonNo)), () =>
                    {
                        eventDispatcher.BroadcastEvent(new EventChatStatus() { ChatEnabled = true });
                        GuiService.OpenPopup<BranoVex.Interface.Common.PopupChat.CommonControllerPopupChat>(null, true, false);
                    });
            }
        }
        private void OnClickFriendsPopup(IGuiElement el)
        {
            Debug.Log("FriendsPopup click on GameTable");
        }
        public override System.Enum GetViewName()
        {
            return ElementsGameTable.SubViewTopHud;
        }
    }
}
