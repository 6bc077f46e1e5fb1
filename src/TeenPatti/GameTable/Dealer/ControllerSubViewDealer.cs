/*
 * Runs the dealer's spot on the game table. Its tip button opens the dealer-tip popup, and
 * OnTipReceived shows a chat bubble naming who tipped, then has the task manager hide it again
 * after a delay. The bubble starts hidden whenever the subview is set up or enabled.
 */
using CmnTools.Suice;
using UnityEngine;
using BranoVex.Interface;
using BranoVex.Interface.Views;
using BranoVex.Interface.Element;
using TeenPatti.Network.Packets;
using BranoVex.Network.Packets;
using TeenPatti.Network.Protocol;
using BranoVex.Util.TaskManager;
using TeenPatti.Events;
using TeenPatti.Interface;
using BranoVex.Data;
using Teenpatti.Interface.Views;

namespace TeenPatti.GameTable.Dealer
{
    public class ControllerSubViewDealer : GuiMappedSubviewController, IControllerSubViewDealer
    {
        private readonly IGuiService guiService;
        private IUnityTaskManager taskManager;

        public ControllerSubViewDealer(IGuiService guiService, IUnityTaskManager taskManager) : base(guiService)
        {
            this.guiService = guiService;
            this.taskManager = taskManager;
        }

        #region Reference
        private IElementButton ButtonTip
        {
            get
            {
                return View.GetElement<IElementButton>(ElementsDealerHud.ElementSpriteTip);
            }
        }

        private IElementTexture DealerImage
        {
            get
            {
                return View.GetElement<IElementTexture>(ElementsDealerHud.ElementTextureAvatar);
            }
        }
        private IGuiElement DealerChat
        {
            get
            {
                return View.GetElement(ElementsDealerHud.SpriteChatMessage);
            }
        }

        private IElementLabel ChatMessage
        {
            get
            {
                return View.GetElement<IElementLabel>(ElementsDealerHud.LabelChatMessage);
            }
        }
        #endregion
        protected override void SetupInterface()
        {
            base.SetupInterface();
            // Hidden at setup so the bubble appears only after a tip arrives.
            DealerChat.SetActive(false);
            ButtonTip.Register((IGuiElement el) => guiService.OpenPopup<ControllerPopupDealerTip>());
        }
        protected override void OnEnabled()
        {
            base.OnEnabled();
            // Hidden again on each enable so a bubble left visible when the view was disabled does
            // not reappear.
            DealerChat.SetActive(false);
        }
        public void OnTipReceived(string tipFrom, int tipAmount)
        {
            ChatMessage.SetGameDataText(GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewGameTable_DealerChat_Tip, tipFrom));
            DealerChat.SetActive(true);
            // Each tip schedules its own hide task, so a second tip shown inside the window can be
            // hidden early by the first tip's task.
            taskManager.AddTask(() => DealerChat.SetActive(false), 3000);
        }
    }
}
