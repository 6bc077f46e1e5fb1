/*
 * Names the elements of the chat popup, including the PDM subview and the text input.
 */
namespace BranoVex.Interface.Common.PopupChat
{
    public enum ElementsPopupChat
    {
        SubViewPDM,
        InputText,
        ButtonSend,
        ButtonCancel,
        LabelChatWindow,
        ScrollChatWindow,
        ContentChat,
        ScrollBar
    }
}
