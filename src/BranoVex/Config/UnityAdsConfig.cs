/*
 * Serialized game id, test-mode flag and on/off switch for the Unity Ads integration.
 */
using System;

namespace BranoVex.Config
{
    [Serializable]
    public class UnityAdsConfig
    {
        public bool Enabled;
        public string GameId;
        public bool TestMode;
    }
}
