/*
 * Exposes the shared vibrate service through the game's IServiceVibrate interface, mapping the
 * Vibration property onto the base IsVibrateOn flag.
 */
using CmnTools.Suice;
using BranoVex.Setting;
using UnityEngine;

namespace TeenPatti.Vibrate
{
    [Singleton]
    public class ServiceVibrate : BranoVex.Vibrate.ServiceVibrate, IServiceVibrate
    {
        [Inject]
        public ServiceVibrate(DataCommonSetting commonSetting) : base(commonSetting)
        {
        }

        public bool Vibration
        {
            get { return IsVibrateOn; }
            set { IsVibrateOn = value; }
        }

        /// <summary>
        /// Declared with new so the interface gets a public Vibrate; it only calls the base method.
        /// </summary>
        public new void Vibrate()
        {
            base.Vibrate();
        }
    }
}
