/*
 * Groups serializable settings classes and collects them as fields on one MonoBehaviour component,
 * so a single scene object holds network, login, social, analytics, ads and support settings. The
 * classes are plain data, and only AuthConfig computes a value.
 */
using UnityEngine;
using BranoVex.Network;
using BranoVex.AndroidPlugin;

namespace BranoVex.Config
{
	[System.Serializable]
	public class SupportInfo
	{
		public string DisplayName;
		public string PhoneNumber;
		public string EmailAddress;
	}

	[System.Serializable]
	public class FacebookConfig
	{
		public bool Enabled;
		public string GameLocation;
		public string ImagesLocation;
		public string OpenGraphObjectsLocation;
		public string InviteTitle;
		public string InviteMessage;
		public string PostScreenShotMessage;
		public string PostScreenshotDescription;
		/// <summary>
		/// Holds these two permissions unless serialized data assigns another array.
		/// </summary>
		public string[] Permissions = new string[] { "email", "publish_actions" };
	}

	[System.Serializable]
	public class AuthConfig
	{
		public string TestAuthUserId;
		public bool UseTestAuthUserId;
		public ClientSource clientSource;

		public int ClientCommonVersion;
		public int MajorVersionCode;
		public int MinorVersionCode;
		public int HotfixVerionCode;
		public int ClientVersion {
			get {
				// Each part takes its own decimal place, so major 2, minor 3, hotfix 4 gives 2000
				// + 300 + 40 = 2340; the parts stay apart only while minor and hotfix are below
				// 10.
				return  MajorVersionCode * 1000 + MinorVersionCode * 100 + HotfixVerionCode * 10;
			}
		}
	}


	public class BranoVexConfig : MonoBehaviour
	{
		public bool multiTouchEnabled = false;
		public NetworkConfig NetworkConfig;
		public FacebookConfig FacebookConfig;
		public AuthConfig AuthConfig;
		public LoggerConfig LoggerConfig;
		public FlurryConfig FlurryConfig;
		public AnalyticsConfig AnalyticsConfig;
		public SocialServiceConfig SocialServiceConfig;
		public UniRateConfig UniRateConfig;
		public PurchaseServiceConfig PurchaseServiceConfig;
		public CallezaAndroidConfig AndroidPluginConfig;
		public TapjoyConfig TapjoyConfig;
		public UnityAdsConfig UnityAdsConfig;
		public PokktConfig PokktConfig;
        public SupportInfo SupportConfig;
	}
}
