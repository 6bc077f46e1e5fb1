using BranoVex.Setting;

namespace BranoVex.Chat
{
    /// <summary>
    /// Chat on or off, kept in the player's common settings.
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
    }
}
