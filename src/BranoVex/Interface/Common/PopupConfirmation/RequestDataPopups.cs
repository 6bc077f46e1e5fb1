/*
 * Immutable data objects passed to the common popups. The message popup's data adds a closable
 * flag and the confirmation popup's data adds a decline label, each on top of a shared title,
 * message and confirm label.
 */
using System;
using BranoVex.Data;
using BranoVex.Localization;

namespace BranoVex.Interface.Common.PopupConfirmation
{
    public class PopupCommonConfirmationData : PopupMessageData, IPopupCommonConfirmationData
    {
        public PopupCommonConfirmationData(ILocalizationText title, ILocalizationText message, ILocalizationText confirmButton, ILocalizationText declineButton)
            : base(title, message, confirmButton)
        {
            // The decline label goes to the deny button of the confirmation popup.
            DeclineButton = declineButton;
        }
        public ILocalizationText DeclineButton { get; private set; }
    }


    public class PopupCommonMessageData : PopupMessageData, IPopupCommonMessageData
    {
        /// <summary>
        /// isClosable defaults to true. False gives the blocking variant with a loading sprite.
        /// </summary>
        public PopupCommonMessageData(ILocalizationText title, ILocalizationText message, ILocalizationText confirmButton, Boolean isClosable = true)
            : base(title, message, confirmButton)
        {
            IsClosable = isClosable;
        }
        public Boolean IsClosable { get; private set; }
    }

    /// <summary>
    /// Shared title, message and confirm-button text, set only through the constructor.
    /// </summary>
    public class PopupMessageData:IPopupMessageData
    {
        public PopupMessageData(ILocalizationText title, ILocalizationText message, ILocalizationText confirmButton)
        {
            Title = title;
            Message = message;
            ConfirmButton = confirmButton;
        }
        public ILocalizationText Title { get; private set; }
        public ILocalizationText Message { get; private set; }
        public ILocalizationText ConfirmButton { get; private set; }
    }
}
