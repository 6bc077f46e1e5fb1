/*
 * Serialized TapjoyConfig settings holding per-platform app ids and secret keys. Both properties
 * run the same checks first and then pick the iOS or Android value.
 */
using System;
using BranoVex.Util.Precondition;
using Toolbox.Util;
using UnityEngine;

namespace BranoVex.Config
{
    [Serializable]
    public class TapjoyConfig
    {
        public bool Enabled;
        
        public string TapjoyAndroidAppId;
        public string TapjoyAndroidSecretKey;
        public string TapjoyAppleAppId;
        public string TapjoyAppleSecretKey;
        
        public GameObject TapjoyPluginPrefab;

        public string TapjoyPlatformAppId
        {
            get
            {
                CheckPreconditions();
                // An iOS player gets the Apple id; any other player that passes the checks gets
                // the Android id.
                return PlatformHelper.IsRunningIosPlayer() ? TapjoyAppleAppId : TapjoyAndroidAppId;
            }
        }

        public string PlatformSecretKey
        {
            get
            {
                CheckPreconditions();
                return PlatformHelper.IsRunningIosPlayer() ? TapjoyAppleSecretKey : TapjoyAndroidSecretKey;
            }
        }

        private void CheckPreconditions()
        {
            // Both getters call this before returning a value, so reading either one needs Enabled
            // set and a mobile player.
            Preconditions.CheckArgument(Enabled, "Tapjoy Config can only be utilized when TapjoyConfig#Enabled == true");
            Preconditions.CheckArgument(PlatformHelper.IsRunningMobilePlayer(), "Tapjoy Config can only be utilized while running mobile platforms!");
        }
    }
}
