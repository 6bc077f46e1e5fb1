using BranoVex.Setting;
using UnityEngine;

namespace BranoVex.Vibrate
{
    /// <summary>
    /// Vibrates the device while the player's vibrate setting is on. The setting lives in
    /// DataCommonSetting and is kept in PlayerPrefs, so it survives restarts.
    /// </summary>
    public class ServiceVibrate
    {
        private const string PP_VIBRATE_ON = "IsVibrateOn";

        private readonly DataCommonSetting commonSetting;

        public ServiceVibrate(DataCommonSetting commonSetting)
        {
            this.commonSetting = commonSetting;
            commonSetting.VibrateData.Data = PlayerPrefs.GetInt(PP_VIBRATE_ON, 1) == 1;
        }

        public bool IsVibrateOn
        {
            get { return commonSetting.VibrateData.Data; }
            set
            {
                commonSetting.VibrateData.Data = value;
                PlayerPrefs.SetInt(PP_VIBRATE_ON, value ? 1 : 0);
            }
        }

        public void Vibrate()
        {
            if (IsVibrateOn)
            {
                Handheld.Vibrate();
            }
        }
    }
}
