namespace BranoVex.Interface.Common.PopupConfirmation
{
    /// <summary>
    /// Message pop up data
    /// </summary>
    public interface IPopupCommonMessageData : IPopupMessageData
    {
        /// <summary>
        /// False means the message popup has no close control.
        /// </summary>
        bool IsClosable { get; }
    }
}
