namespace BranoVex.Chat
{
    /// <summary>
    /// Common chat service
    /// </summary>
    public interface ICommonServiceChat
    {
        /// <summary>
        /// Checked before chat is shown or sent.
        /// </summary>
        bool IsChatOn { get; }
    }
}
