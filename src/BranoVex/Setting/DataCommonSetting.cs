/*
 * An injected singleton holding five boolean DataContainers, one each for chat, sound, vibration,
 * push notifications and activity notifications. ServiceSetting reads and writes them through
 * their Data.
 */
using CmnTools.Suice;
using BranoVex.Data;

namespace BranoVex.Setting
{
    [Singleton]
    public class DataCommonSetting
    {
        public DataContainer<bool> ChatData;
        public DataContainer<bool> SoundData;
        public DataContainer<bool> VibrateData;
        public DataContainer<bool> PushNotificationData;
        public DataContainer<bool> ActivityNotificationData;

        [Inject]
        public DataCommonSetting()
        {
            // All five settings start as true, so every option is on until something changes it.
            ChatData = new DataContainer<bool>(true);
            SoundData = new DataContainer<bool>(true);
            VibrateData = new DataContainer<bool>(true);
            PushNotificationData = new DataContainer<bool>(true);
            ActivityNotificationData = new DataContainer<bool>(true);
        }
    }
}
