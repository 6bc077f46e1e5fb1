using BranoVex.EventDispatcher;
using BranoVex.Setting;
using UnityEngine;

namespace BranoVex.Chat
{
    /// <summary>
    /// Chat on or off, kept in the player's common settings and in PlayerPrefs, so it survives
    /// restarts; an EventChatStatus switches it.
    /// </summary>
    public abstract class CommonServiceChat : ICommonServiceChat
    {
        private const string PP_CHAT_ON = "IsChatOn";

        private readonly DataCommonSetting settings;

        protected CommonServiceChat(DataCommonSetting settings)
        {
            this.settings = settings;
            settings.ChatData.Data = PlayerPrefs.GetInt(PP_CHAT_ON, 1) == 1;
        }

        public bool IsChatOn
        {
            get { return settings.ChatData.Data; }
            set
            {
                settings.ChatData.Data = value;
                PlayerPrefs.SetInt(PP_CHAT_ON, value ? 1 : 0);
            }
        }

        [EventListener]
        public void OnChatStatus(EventChatStatus status)
        {
            IsChatOn = status.ChatEnabled;
        }
    }
}
