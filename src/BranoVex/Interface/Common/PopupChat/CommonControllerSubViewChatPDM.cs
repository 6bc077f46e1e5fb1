/*
 * Sub-view of the chat popup that lists stored quick messages from servicePDM as pooled items from
 * providerPDM, with alternating backgrounds. Clicking an item sends its text and closes the chat
 * popup. Text entered in the add field is stored and appended when the service allows another
 * custom one; otherwise a message popup is shown in place of the chat.
 */
using System;
using BranoVex.Chat;
using BranoVex.Data;
using BranoVex.Interface.Element;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupChat
{
    public abstract class CommonControllerSubViewChatPDM<T, U> : GuiSubViewController<T, U>
        where T:CommonControllerPopupChat
        where U : ICommonControllerSubViewChatPDM
    {
        private readonly IServicePDM servicePDM;
        private readonly IProviderPDM providerPDM;

        //State
        private IGuiElement content;
        /// <summary>
        /// Count of items inserted so far. Its parity picks the background, so the alternation
        /// carries on across loaded and newly added items.
        /// </summary>
        private Int32 pdmCount;

        public CommonControllerSubViewChatPDM(IGuiService guiService, IServicePDM servicePDM, IProviderPDM providerPDM)
            : base(guiService)
        {
            this.servicePDM = servicePDM;
            this.providerPDM = providerPDM;
        }

        protected override void SetupInterface()
        {
            content = View.GetElement(ElementsSubViewPDM.ContentPDM);
            View.GetElement<IElementInputButton>(ElementsSubViewPDM.ButtonAddNewPDM).TextInputEvent += OnClickAddNewPDM;

            LoadPDM();
        }
        private void LoadPDM() 
        {
            var pdmCollection = servicePDM.RetrieveAll();
            
            pdmCount = 0;
            for (var i = 0; i < pdmCollection.Count; i++)
            {
                var pdm = pdmCollection[i];
                // Item 0 gets enableBlackBg false, item 1 true, item 2 false, and so on.
                InsertPDM(pdm, pdmCount%2 != 0);
                pdmCount++;
            }
        }
        protected abstract void SendMessage(string message);
        private void OnClickAddNewPDM(String input) 
        {
            if (servicePDM.CanAddCustomPDM())
            {
                // The text is stored through the service first, and then the item is rendered.
                servicePDM.Insert(input);
                InsertPDM(input, pdmCount%2 != 0);
                pdmCount++;
            }
            else
            {
                // The chat popup closes before the limit message opens. The message popup is built
                // closable, with an OK button.
                GuiService.ClosePopup<CommonControllerPopupChat>();
                GuiService.ShowGenericPopup(new PopupCommonMessageData(
                    GameDataKey.PDMCustom_Max_Title.ToLocalizationText(),
                    GameDataKey.PDMCustom_Max_Message.ToLocalizationText(),
                    GameDataKey.ButtonOk.ToLocalizationText(),
                    true
                    ), true, null, null);
            }
        }
        private void InsertPDM(String pdm, Boolean enableBlackBg)
        {
            var controller = providerPDM.Instantiate(pdm, content.Transform);
            // Reads the text from the controller at click time, not the string passed in.
            controller.RegisterButton((el) => OnClickPDM(controller.GetText()));                
            controller.SetBackground(enableBlackBg);
            controller.Enable();
        }
        private void OnClickPDM(String pdm) 
        {
            SendMessage(pdm);
            GuiService.ClosePopup<CommonControllerPopupChat>();
        }
        public override Enum GetViewName(){ return ElementsPopupChat.SubViewPDM; }
    }
}
