/*
 * An injected singleton that exposes the DataCommonSetting containers as boolean properties for
 * IServiceSetting. Chat, sound and vibration can be read and set here. Push and activity
 * notifications can only be read here, so changing them means writing to DataCommonSetting
 * directly.
 */
using CmnTools.Suice;

namespace BranoVex.Setting
{
    [Singleton]
    public class ServiceSetting : IServiceSetting
    {
        private readonly DataCommonSetting dataSetting;

        [Inject]
        public ServiceSetting(DataCommonSetting dataSetting)
        {
            this.dataSetting = dataSetting;
        }

        public bool IsChatOn
        {
            // Reads and writes go straight to the shared container's Data, so every holder of the
            // same DataCommonSetting sees the change at once.
            get { return dataSetting.ChatData.Data; }
            set { dataSetting.ChatData.Data = value; }
        }

        public bool IsSoundOn
        {
            get { return dataSetting.SoundData.Data; }
            set { dataSetting.SoundData.Data = value; }
        }

        public bool IsVibrateOn
        {
            get { return dataSetting.VibrateData.Data; }
            set { dataSetting.VibrateData.Data = value; }
        }

        /// <summary>
        /// This property has no setter, so it only reflects what is stored in DataCommonSetting.
        /// </summary>
        public bool IsPushOn
        {
            get
            {
                return dataSetting.PushNotificationData.Data;
            }
        }

        public bool IsActivityOn
        {
            get
            {
                return dataSetting.ActivityNotificationData.Data;
            }
        }
    }
}
