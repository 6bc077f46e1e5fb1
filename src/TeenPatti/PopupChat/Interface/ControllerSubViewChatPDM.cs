/*
 * Chat sub-view whose sends are routed through the table chat popup controller. Messages typed
 * here therefore get the same packet, local echo and popup close as messages typed in the popup
 * itself.
 */
using BranoVex.Chat;
using BranoVex.Friend;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupChat;
using BranoVex.Network;
using BranoVex.EventDispatcher;
using BranoVex.SocialPlatforms.Facebook;
using CmnTools.Suice;

namespace TeenPatti.PopupChat.Interface
{
    [Singleton]
    public class ControllerSubViewChatPDM : CommonControllerSubViewChatPDM<ControllerPopupChat, IControllerSubViewChatPDM>, IControllerSubViewChatPDM
    {
        private readonly IConnection connection;
        private readonly IControllerPopupChat chatPopup;

        [Inject]
        public ControllerSubViewChatPDM(IGuiService guiService, 
                                        IServicePDM servicePDM,
                                        IProviderPDM providerPDM, 
                                        IConnection connection,
                                        IControllerPopupChat chatPopup)
            : base(guiService, servicePDM, providerPDM)
        {
            this.chatPopup = chatPopup;
            this.connection = connection; 
        }

        /// <summary>
        /// Delegates to IControllerPopupChat.SendMessage rather than sending a packet directly, so
        /// there is a single send path.
        /// </summary>
        protected override void SendMessage(string message)
        {
            this.chatPopup.SendMessage(message);
        }
    }

}
