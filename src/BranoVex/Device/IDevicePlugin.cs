/*
 * Bridges to native device features: the install referrer, push-notification key and device id,
 * deep-link data, country code, conversion reporting, messaging-app contacts and messages, and the
 * Android id. Several values come in read-then-clear pairs, such as GetInstallReferrer with
 * ClearInstallReferrer; GetAndConsumeDeepLinkData does both in one call.
 */
using BranoVex.Util;

namespace BranoVex.Device
{
    public interface IDevicePlugin
    {
        string GetInstallReferrer();
        void ClearInstallReferrer();
        void ConsumePushNotificationKey();
        string GetPushNotificationKey();
        string GetAndConsumeDeepLinkData();
        void RequestPushNotificationDeviceId();
        CountryCode GetCountryCode();

        /// <summary>
        /// Report a conversion using the label and value passed
        /// </summary>
        void ReportWithConversionId(string label, string value, bool isRepeatable);

        bool IsWhatsAppInstalled();

        byte[] GetWhatsAppContactPhoto(long id);

        void SendWhatsAppMessage(string message, byte[] photoBytes = null);

        void OpenWhatsAppNumber(string phoneNumber);

        void createWhatsAppContactIfDoesntExist(string phoneNumber, string displayName, string email);

        void GetQuettraPortrait();

        string GetAndroidId();
    }
}
