using BranoVex.EventDispatcher;
using BranoVex.Setting;

namespace BranoVex.Chat
{
    /// <summary>
    /// Chat is on or off as the common settings' chat flag says; an EventChatStatus switches it.
    /// </summary>
    public abstract class CommonServiceChat : ICommonServiceChat
    {
        private readonly DataCommonSetting settings;

        protected CommonServiceChat(DataCommonSetting settings)
        {
            this.settings = settings;
        }

        public bool IsChatOn
        {
            get { return settings.ChatData.Data; }
            set { settings.ChatData.Data = value; }
        }

        [EventListener]
        public void OnChatStatus(EventChatStatus status)
        {
            IsChatOn = status.ChatEnabled;
        }
    }
}
