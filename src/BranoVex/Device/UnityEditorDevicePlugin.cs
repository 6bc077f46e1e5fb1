/*
 * IDevicePlugin with no native side. Getters return empty strings, false, an empty byte array or
 * CountryCode.IN, and every action does nothing. Callers still get non-null values, so code that
 * reads referrers, keys or photos needs no special cases. No push registration id ever arrives,
 * because RequestPushNotificationDeviceId does nothing.
 */
using CmnTools.Suice;
using BranoVex.Util;

namespace BranoVex.Device
{
    public class UnityEditorDevicePlugin : IDevicePlugin
    {
        [Inject]
        public UnityEditorDevicePlugin()
        {
        }

        public string GetInstallReferrer()
        {
            return string.Empty;
        }

        public void ClearInstallReferrer()
        {

        }

        public void ConsumePushNotificationKey()
        {

        }

        public string GetPushNotificationKey()
        {
            return string.Empty;
        }

        public string GetAndConsumeDeepLinkData()
        {
            return string.Empty;
        }

        public void RequestPushNotificationDeviceId()
        {

        }

        public CountryCode GetCountryCode()
        {
            return CountryCode.IN; //INDIA
        }

        public void ReportWithConversionId(string label, string value, bool isRepeatable)
        {

        }

        public bool IsWhatsAppInstalled()
        {
            return false;
        }

        public byte[] GetWhatsAppContactPhoto(long id)
        {
            // Returns an empty array rather than null, so callers can read Length directly.
            return new byte[0];
        }

        public void SendWhatsAppMessage(string message, byte[] photoBytes = null)
        {

        }

        public void OpenWhatsAppNumber(string phoneNumber)
        {

        }

        public void GetQuettraPortrait()
        {

        }

        public string GetAndroidId()
        {
            return string.Empty;
        }
        
        public void createWhatsAppContactIfDoesntExist(string phoneNumber, string displayName, string email)
        {
            
        }
    }
}
