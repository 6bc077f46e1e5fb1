/*
 * Unity-serialized settings for the analytics, ads and logging integrations, each with its own
 * Enabled switch. Some classes add properties that pick the Android or iOS credential at runtime.
 * FlurryConfig and PokktConfig also gate their values on whether the integration is on.
 */
using System;
using com.adjust.sdk;
using BranoVex.Util.Precondition;
using Toolbox.Util;
using UnityEngine;

namespace BranoVex.Config
{
    [Serializable]
    public class AnalyticsConfig
    {
        public LocalyticsConfig Localytics;
        public MATConfig MAT;
        public GameAnalyticsConfig GameAnalytics;
        public AdjustConfig Adjust;
    }

    [Serializable]
    public class LocalyticsConfig
    {
        public bool Enabled = true;
    }

    [Serializable]
    public class MATConfig
    {
        public bool Enabled;

        public string AdvertiserId;
        public string ConversionKey;
    }


    [Serializable]
    public class GameAnalyticsConfig
    {
        public bool Enabled;
    }

    [Serializable]
    public class AdjustConfig
    {
        public bool Enabled;
        public string AdjustAndroidKey;
        public string AdjustIosKey;
        public string AdjustAndroidRevenueKey;
        public string AdjustIosRevenueKey;
        
        public AdjustUtil.LogLevel LogLevel = AdjustUtil.LogLevel.Info;

        public string AppToken
        {
            // Only RuntimePlatform.Android gets the Android key; every other platform, the editor
            // included, gets the iOS key.
            get { return Application.platform == RuntimePlatform.Android ? AdjustAndroidKey : AdjustIosKey; }
        }

        public string RevenueToken
        {
            get { return Application.platform == RuntimePlatform.Android ? AdjustAndroidRevenueKey : AdjustIosRevenueKey; }
        }
    }

    [Serializable]
    public class FlurryConfig
    {
        public bool Enabled;

        public string FlurryAndroidApiKey;
        public string FlurryIosApiKey;
        public bool DebugEnabled;
        
        public bool AdsEnabled { get; private set; }

        public string ApiKey
        {
            get
            {
                // The key is handed out only after the Enabled check is made.
                Preconditions.CheckArgument(Enabled, "Can't utilize flurry config unless FlurryConfig#Enabled == true");
                // Chooses the iOS key when PlatformHelper reports an iOS player, and the Android
                // key otherwise.
                return PlatformHelper.IsRunningIosPlayer() ? FlurryIosApiKey : FlurryAndroidApiKey;
            }
        }
    }


    [Serializable]
    public class PokktConfig
    {
        public bool IsEnabled = true;
        
        [HideInInspector]
        public bool Enabled
        {
            // Always false in the editor, whatever IsEnabled holds.
            get { return IsEnabled && !Application.isEditor; }
        }
    }

    [Serializable]
    public class LoggerConfig
    {
        public bool ShowDebugMessages;
    }
}
