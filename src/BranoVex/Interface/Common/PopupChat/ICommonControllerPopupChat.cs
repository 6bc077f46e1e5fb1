namespace BranoVex.Interface.Common.PopupChat
{
    /// <summary>
    /// Interface controller to be used by the pop up chat
    /// </summary>
    public interface ICommonControllerPopupChat
    {
        /// <summary>
        /// Clears all messages from the chat window.
        /// </summary>
        void ClearChatWindow();
    }
}
