/*
 * Base for chat popups: subclasses supply sending and clearing. The input's submit event and the
 * Send button both go through OnClickSend. Incoming messages are appended to a single label as
 * colored rich text.
 */
using BranoVex.Chat;
using BranoVex.Interface.Element;
using BranoVex.Interface.Scroll;
using System;
using BranoVex.Interface.Views;
using UnityEngine.UI;

namespace BranoVex.Interface.Common.PopupChat
{
    public abstract class CommonControllerPopupChat : GuiPopupController, ICommonControllerPopupChat
    {
        public CommonControllerPopupChat(IGuiService guiService)
            : base(guiService)
        {
        }

        private IElementInputLabel inputText;
        private ResizeScrollContentRect scrollHelper;
        private Scrollbar scrollBar;

        public abstract void ClearChatWindow();
        public abstract void SendMessage(String message);
        
        protected override void SetupInterface()
        {
            inputText = View.GetElement<IElementInputLabel>(ElementsPopupChat.InputText);
            // Pressing submit in the field and clicking Send share one path, so both skip empty
            // input the same way.
            inputText.TextInputSubmitEvent += OnClickSend;

            scrollBar = View.GetElement(ElementsPopupChat.ScrollBar).GetComponent<Scrollbar>();

            View.GetElement<IElementButton>(ElementsPopupChat.ButtonCancel).Register(OnClickCancel, false);
            View.GetElement<IElementButton>(ElementsPopupChat.ButtonSend).Register(el => OnClickSend(inputText.GetInput()), false);
        }
        protected override void OnEnabled()
        {
            // The scrollbar is set to 0 on each enable and after each appended message, so both
            // leave the view at the same end.
            scrollBar.value = 0;
        }

        protected void AddChatMessage(EventChatMessage chat)
        {
            var labelChatWindow = View.GetElement<IElementLabel>(ElementsPopupChat.LabelChatWindow);
            var originalText = labelChatWindow.GetText();
            // The first line has no leading newline. Example: DisplayName "P1", Message "hi",
            // NameColor "#FF0000" gives "<color=#FF0000>P1:</color> hi", and later lines are added
            // after "\n".
            labelChatWindow.SetText(String.IsNullOrEmpty(originalText) ?
                String.Format("<color={2}>{0}:</color> {1}", chat.Message.DisplayName, chat.Message.Message, chat.Message.NameColor)
                :
                String.Format("{0}\n<color={3}>{1}:</color> {2}", originalText, chat.Message.DisplayName, chat.Message.Message, chat.Message.NameColor));
            scrollBar.value = 0;
        }
        private void OnClickSend(String input)
        {
            // Null or empty input is ignored and the field is not cleared.
            if (!String.IsNullOrEmpty(input))
            {
                SendMessage(input);

                inputText.ClearInput();
            }
        }
    }
}
