// Stands in for the native (Java) side of the company's Android plugin: device id, country, install referrer, push
// registration, deep links, WhatsApp and the Quettra portrait. The device is this machine: its id is made once and kept
// in a file under Application.persistentDataPath (or taken from TEENPATTI_DEVICE_ID); WhatsApp is installed when
// TEENPATTI_WHATSAPP is 1; the rest are plain fields a test may set. Messages to WhatsApp (printed too) and conversion
// reports are recorded.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Calleza.Native
{
    public static class CallezaNativePlugin
    {
        public static string AndroidId;
        public static string CountryCode = "IN";
        public static string InstallReferrer = string.Empty;
        public static string PushNotificationKey = string.Empty;
        public static string DeepLinkData = string.Empty;
        private static readonly bool WhatsAppOnThisMachine = Environment.GetEnvironmentVariable("TEENPATTI_WHATSAPP") == "1";
        public static bool WhatsAppInstalled = WhatsAppOnThisMachine;
        /// <summary>The portrait JSON that getQuettraPortrait answers with; null means the service gives none.</summary>
        public static string QuettraPortrait;
        public static readonly List<string> SentWhatsAppMessages = new List<string>();
        public static readonly List<string> Conversions = new List<string>();

        /// <summary>Answers to registerForGcm and getQuettraPortrait, as the plugin's messages to the game.</summary>
        public static event Action<string> GcmIdReceived;
        public static event Action<string> QuettraPortraitReceived;

        public static string getAndroidId()
        {
            if (string.IsNullOrEmpty(AndroidId))
            {
                string file = Path.Combine(Application.persistentDataPath, "device_id");
                AndroidId = Environment.GetEnvironmentVariable("TEENPATTI_DEVICE_ID");
                if (string.IsNullOrEmpty(AndroidId))
                {
                    AndroidId = File.Exists(file) ? File.ReadAllText(file).Trim() : Guid.NewGuid().ToString("N").Substring(0, 16);
                    Directory.CreateDirectory(Application.persistentDataPath);
                    File.WriteAllText(file, AndroidId);
                }
            }
            return AndroidId;
        }

        public static string getCountryCode() { return CountryCode; }
        public static string getInstallReferrer() { return InstallReferrer; }
        public static void clearInstallReferrer() { InstallReferrer = string.Empty; }
        public static string getPushNotificationKey() { return PushNotificationKey; }
        public static void consumePushNotificationKey() { PushNotificationKey = string.Empty; }

        public static string getAndConsumeDeepLinkData()
        {
            string data = DeepLinkData;
            DeepLinkData = string.Empty;
            return data;
        }

        public static void registerForGcm(string senderId)
        {
            if (GcmIdReceived != null)
            {
                GcmIdReceived("gcm-" + senderId + "-" + getAndroidId());
            }
        }

        public static void getQuettraPortrait()
        {
            if (QuettraPortrait != null && QuettraPortraitReceived != null)
            {
                QuettraPortraitReceived(QuettraPortrait);
            }
        }

        public static void reportWithConversionId(string label, string value, bool isRepeatable)
        {
            Conversions.Add(label + "=" + value);
        }

        public static bool isWhatsAppInstalled() { return WhatsAppInstalled; }
        public static byte[] getWhatsAppContactPhoto(long id) { return new byte[0]; }

        public static void sendWhatsAppMessage(string message, byte[] photoBytes)
        {
            SentWhatsAppMessages.Add(message);
            Debug.Log("Device stand-in: WhatsApp message \"" + message + "\"");
        }

        public static void openWhatsAppNumber(string phoneNumber)
        {
            Application.OpenURL("whatsapp://send?phone=" + phoneNumber);
        }

        public static void createWhatsAppContactIfDoesntExist(string phoneNumber, string displayName, string email)
        {
        }

        /// <summary>Stand-in only: a fresh device with the defaults (the id file stays).</summary>
        public static void Reset()
        {
            AndroidId = null;
            CountryCode = "IN";
            InstallReferrer = PushNotificationKey = DeepLinkData = string.Empty;
            WhatsAppInstalled = WhatsAppOnThisMachine;
            QuettraPortrait = null;
            SentWhatsAppMessages.Clear();
            Conversions.Clear();
            GcmIdReceived = null;
            QuettraPortraitReceived = null;
        }
    }
}
