/*
 * Tracks a shutdown flag for the service. ShowGenericMessageIfShutdown opens a localized message
 * popup while the flag is set and returns the flag either way. OnConnectedToServer clears the
 * flag. The flag starts false, and nothing in this class sets it to true.
 */
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using BranoVex.Network.Event;
using BranoVex.Util;

namespace BranoVex.Shutdown
{
    [Singleton]
    public class ServiceShutdown : IServiceShutdown
    {
        private readonly IGuiService guiService;
        
        private bool isShutdown;

        [Inject]
        public ServiceShutdown(IGuiService guiService)
        {
            this.guiService = guiService;
        }

        /// <summary>
        /// Returns the flag, so one call both shows the message and tells the caller which way to
        /// branch.
        /// </summary>
        public bool ShowGenericMessageIfShutdown()
        {
            if (isShutdown)
            {
                var message = GameDataKeyHelper.ToLocalizationText(GameDataKey.ServiceShutdown_Message);
                // The title, message and button text are each looked up through
                // GameDataKeyHelper.ToLocalizationText.
                guiService.ShowGenericPopup(new PopupCommonMessageData(GameDataKeyHelper.ToLocalizationText(GameDataKey.ServiceShutdown_MessageTitle), message, GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk)));
            }

            return isShutdown;
        }

        /// <summary>
        /// Runs on EventConnectedToServer and clears the flag, so a new connection ends the
        /// shutdown state.
        /// </summary>
        [EventListener]
        private void OnConnectedToServer(EventConnectedToServer connectedStateUpdated)
        {
            isShutdown = false;
        }
    }
}
