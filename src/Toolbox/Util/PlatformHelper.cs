using UnityEngine;

namespace Toolbox.Util
{
	public class PlatformHelper
	{
		public static bool UnityApp = true;

		public static bool IsOSXWebPlayer() {return UnityApp && IsRunningOSXWebPlayer();}
		private static bool IsRunningOSXWebPlayer() {
			return Application.platform == RuntimePlatform.OSXWebPlayer;
		}

		public static bool IsRunningAndroidPlayer() {
			return Application.platform == RuntimePlatform.Android;
		}

		public static bool IsRunningIosPlayer() {
			return Application.platform == RuntimePlatform.IPhonePlayer;
		}

		public static bool IsAndroidPlayer() {
			#if UNITY_ANDROID
				return true;
			#else
				return false;
			#endif
		}

		public static bool IsIosPlayer() {
			#if UNITY_IPHONE
				return true;
			#else
				return false;
			#endif
		}

		public static bool IsStandalone() {
			#if UNITY_METRO || UNITY_WP_8_1
				return true;
			#else
				return false;
			#endif
		}

		public static bool IsRunningMobilePlayer() {
			return IsRunningAndroidPlayer() || IsRunningIosPlayer();
		}

		public static bool IsRunningOSXEditor() {
			return Application.platform == RuntimePlatform.OSXEditor;
		}

		public static bool IsRunningWindowsEditor() {
			return Application.platform == RuntimePlatform.WindowsEditor;
		}

		public static bool IsRunningEditor() {
			return IsRunningOSXEditor() || IsRunningWindowsEditor();
		}
	}
}
