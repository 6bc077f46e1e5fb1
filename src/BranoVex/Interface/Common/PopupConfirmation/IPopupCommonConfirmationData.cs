namespace BranoVex.Interface.Common.PopupConfirmation
{
    /// <summary>
    /// Confirmation pop up data
    /// </summary>
    public interface IPopupCommonConfirmationData : IPopupMessageData
    {
        /// <summary>
        /// Confirmation adds a decline button to the message data.
        /// </summary>
        BranoVex.Localization.ILocalizationText DeclineButton { get; }
    }
}
