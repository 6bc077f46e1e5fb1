/*
 * Wraps the static CallezaNativePlugin calls in an injectable singleton. Each public method passes
 * straight through to the native call; RegisterForGcm also adds the sender id from the injected
 * BranoVexConfig. The constructor subscribes to the native GcmIdReceived and
 * QuettraPortraitReceived events and rebroadcasts their values on the GlobalEventDispatcher as
 * GcmIdReceivedEvent and EventQuettraPortraitReceived. Listeners therefore receive the
 * asynchronous answers through the event system, not as return values.
 */
using CmnTools.Suice;
using Calleza.Native;
using BranoVex.AndroidPlugin.Events;
using BranoVex.Config;
using BranoVex.EventDispatcher;

namespace BranoVex.AndroidPlugin
{
    /// <summary>
    /// The game's side of the native Android plugin. Calls go straight to the plugin; its
    /// answers for the GCM id and the Quettra portrait come back as events.
    /// </summary>
    [Singleton]
    public class CallezaAndroidPlugin
    {
        /// <summary>
        /// The config is kept only for the GCM sender id read in RegisterForGcm.
        /// </summary>
        private readonly BranoVexConfig config;

        [Inject]
        public CallezaAndroidPlugin(BranoVexConfig config, GlobalEventDispatcher ged)
        {
            this.config = config;
            // These are static events, so each instance that is constructed adds one more handler
            // to each.
            CallezaNativePlugin.GcmIdReceived += gcmId => ged.BroadcastEvent(new GcmIdReceivedEvent(gcmId));
            CallezaNativePlugin.QuettraPortraitReceived += portrait => ged.BroadcastEvent(new EventQuettraPortraitReceived(portrait));
        }

        public string GetInstallReferrer() { return CallezaNativePlugin.getInstallReferrer(); }
        public void ClearInstallReferrer() { CallezaNativePlugin.clearInstallReferrer(); }
        public void ConsumePushNotificationKey() { CallezaNativePlugin.consumePushNotificationKey(); }
        public string GetPushNotificationKey() { return CallezaNativePlugin.getPushNotificationKey(); }
        public string GetAndConsumeDeepLinkData() { return CallezaNativePlugin.getAndConsumeDeepLinkData(); }
        /// <summary>
        /// The sender id is read from config on every call, so it must be set before registering.
        /// </summary>
        public void RegisterForGcm() { CallezaNativePlugin.registerForGcm(config.AndroidPluginConfig.GcmSenderId); }
        public string GetCountryCode() { return CallezaNativePlugin.getCountryCode(); }
        public void ReportWithConversionId(string label, string value, bool isRepeatable) { CallezaNativePlugin.reportWithConversionId(label, value, isRepeatable); }
        public bool IsWhatsAppInstalled() { return CallezaNativePlugin.isWhatsAppInstalled(); }
        public byte[] GetWhatsAppContactPhoto(long id) { return CallezaNativePlugin.getWhatsAppContactPhoto(id); }
        public void SendWhatsAppMessage(string message, byte[] photoBytes) { CallezaNativePlugin.sendWhatsAppMessage(message, photoBytes); }
        public void OpenWhatsAppNumber(string phoneNumber) { CallezaNativePlugin.openWhatsAppNumber(phoneNumber); }
        /// <summary>
        /// This returns nothing; the portrait arrives later through QuettraPortraitReceived and is
        /// rebroadcast by the handler added in the constructor.
        /// </summary>
        public void GetQuettraPortrait() { CallezaNativePlugin.getQuettraPortrait(); }
        public string GetAndroidId() { return CallezaNativePlugin.getAndroidId(); }
        public void createWhatsAppContactIfDoesntExist(string phoneNumber, string displayName, string email) { CallezaNativePlugin.createWhatsAppContactIfDoesntExist(phoneNumber, displayName, email); }
    }
}
