using BranoVex.Localization;

namespace BranoVex.Interface.Common.PopupConfirmation
{
    /// <summary>
    /// Generic Message pop up data
    /// </summary>
    public interface IPopupMessageData
    {
        /// <summary>
        /// All text is localized.
        /// </summary>
        ILocalizationText Title { get; }
        ILocalizationText Message { get; }
        ILocalizationText ConfirmButton { get; }
    }
}
