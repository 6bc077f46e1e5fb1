/*
 * Sends device or Facebook login packets filled from the auth config and the device plugin, and
 * rebroadcasts the server's SM_INIT, SM_AUTH_RESPONSE and push-key packets as events on the global
 * dispatcher. Both senders share Fill for the common fields, and the Facebook sender adds its
 * token afterwards.
 */
using System;
using CmnTools.Suice;
using BranoVex.Auth;
using BranoVex.Auth.Event;
using BranoVex.Config;
using BranoVex.Device;
using BranoVex.EventDispatcher;
using BranoVex.Network;
using BranoVex.Network.Event;
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;

namespace TeenPatti.Auth
{
    /// <summary>
    /// Builds this game's auth packets from the auth config and the device, and turns the
    /// server's init, auth and push-key answers into events.
    /// </summary>
    public class TeenpattiAuthProtocol : IAuthProtocol
    {
        /// <summary>
        /// An epoch of unspecified kind; subtracting it from local DateTime.Now yields local
        /// wall-clock time, so at UTC+5:30 localTime is 19,800,000 ms ahead of a UTC timestamp.
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1);

        private readonly BranoVexConfig config;
        private readonly Connection connection;
        private readonly IDevicePlugin devicePlugin;
        private readonly GlobalEventDispatcher ged;

        [Inject]
        public TeenpattiAuthProtocol(BranoVexConfig config, Connection connection, IDevicePlugin devicePlugin, GlobalEventDispatcher ged)
        {
            this.config = config;
            this.connection = connection;
            this.devicePlugin = devicePlugin;
            this.ged = ged;
        }

        public void SendDeviceAuthRequest(bool hasAuthedBefore)
        {
            connection.SendPacket(Fill(new CM_DEVICE_AUTH(), hasAuthedBefore));
        }

        public void SendFacebookAuthRequest(string accessToken, bool hasAuthedBefore)
        {
            // Fill returns the packet as its own type, so the Facebook-only field can be set on
            // the result.
            CM_FACEBOOK_AUTH packet = Fill(new CM_FACEBOOK_AUTH(), hasAuthedBefore);
            packet.fbAuthToken = accessToken;
            connection.SendPacket(packet);
        }

        /// <summary>
        /// The device id is the test user's id when the config asks for it; localTime is the
        /// device's wall clock in milliseconds since 1970.
        /// </summary>
        private T Fill<T>(T packet, bool hasAuthedBefore) where T : CM_AUTH_BASE
        {
            AuthConfig auth = config.AuthConfig;
            // The device type is always sent as ANDROID, whatever platform runs.
            packet.deviceType = DeviceType.ANDROID;
            packet.deviceId = auth.UseTestAuthUserId ? auth.TestAuthUserId : devicePlugin.GetAndroidId();
            packet.resumingGame = hasAuthedBefore;
            packet.adKey = devicePlugin.GetInstallReferrer();
            packet.clientVersion = auth.ClientVersion;
            packet.localTime = (long)(DateTime.Now - Epoch).TotalMilliseconds;
            packet.countryCode = (short)devicePlugin.GetCountryCode();
            packet.pushNotificationKey = devicePlugin.GetPushNotificationKey();
            packet.clientCommonVersion = auth.ClientCommonVersion;
            packet.source = auth.clientSource;
            return packet;
        }

        [PacketListener]
        public void OnInit(SM_INIT packet)
        {
            // ServiceConfig reads SM_INIT's config; this listener broadcasts only an empty
            // EventInit.
            ged.BroadcastEvent(new EventInit());
        }

        [PacketListener]
        public void OnAuthResponse(SM_AUTH_RESPONSE packet)
        {
            // Only the packet's authResponse travels on in the event.
            ged.BroadcastEvent(new EventReceivedAuthResponsePacket(packet.authResponse));
        }

        [PacketListener]
        public void OnConsumePushNotificationKey(SM_CONSUME_PUSHNOTIFICATION_KEY packet)
        {
            ged.BroadcastEvent(new EventReceivedPushNotificationPacket());
        }
    }
}
