/*
 * Android IDevicePlugin that forwards nearly every call to the injected CallezaAndroidPlugin. Only
 * two members add logic: GetCountryCode turns the native abbreviation into a CountryCode, and the
 * event handler sends the push registration id to the server. RequestPushNotificationDeviceId only
 * starts registration and returns nothing. The id arrives later as a GcmIdReceivedEvent, which the
 * marked listener method sends over the Connection in a CM_REGISTER_DEVICE_PUSH_NOTIFICATION
 * packet.
 */
using System;
using CmnTools.Suice;
using BranoVex.AndroidPlugin;
using BranoVex.AndroidPlugin.Events;
using BranoVex.EventDispatcher;
using BranoVex.Network;
using BranoVex.Util;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace BranoVex.Device
{
    public class AndroidDevicePlugin : IDevicePlugin
    {
        readonly CallezaAndroidPlugin androidPlugin;
        readonly Connection connection;

        [Inject]
        public AndroidDevicePlugin(CallezaAndroidPlugin androidPlugin, Connection connection)
        {
            this.androidPlugin = androidPlugin;
            this.connection = connection;
        }

        public string GetInstallReferrer()
        {
            return androidPlugin.GetInstallReferrer();
        }

        public void ClearInstallReferrer()
        {
            androidPlugin.ClearInstallReferrer();
        }

        public void ConsumePushNotificationKey()
        {
            androidPlugin.ConsumePushNotificationKey();
        }

        public string GetPushNotificationKey()
        {
            return androidPlugin.GetPushNotificationKey();
        }

        public string GetAndConsumeDeepLinkData()
        {
            return androidPlugin.GetAndConsumeDeepLinkData();
        }

        public void RequestPushNotificationDeviceId()
        {
            // No id comes back from this call; it reaches OnStartEvent later as an event.
            androidPlugin.RegisterForGcm();
            
        }

        public CountryCode GetCountryCode()
        {
            var countryAbbreviation = androidPlugin.GetCountryCode();
            try
            {
                // Parsing ignores case, so "in" gives CountryCode.IN, and null or empty falls back
                // to IN. Enum.Parse also accepts numeric strings and returns that number as a
                // CountryCode even when no member has that value.
                var countryCode = string.IsNullOrEmpty(countryAbbreviation) ? CountryCode.IN : (CountryCode) Enum.Parse(typeof (CountryCode), countryAbbreviation, true);
                Debug.Log("COUNTRY CODE: " + countryCode);
                return countryCode;
            }
            catch (Exception)
            {
                // An abbreviation with no matching member makes Enum.Parse throw, and that also
                // falls back to IN.
                return CountryCode.IN;
            }
        }

        public void ReportWithConversionId(string label, string value, bool isRepeatable)
        {
            androidPlugin.ReportWithConversionId(label, value, isRepeatable);   
        }

        public bool IsWhatsAppInstalled()
        {
            return androidPlugin.IsWhatsAppInstalled();
        }

        public byte[] GetWhatsAppContactPhoto(long id)
        {
            return androidPlugin.GetWhatsAppContactPhoto(id);
        }

        public void SendWhatsAppMessage(string message, byte[] photoBytes = null)
        {
            androidPlugin.SendWhatsAppMessage(message, photoBytes);
        }

        public void OpenWhatsAppNumber(string phoneNumber)
        {
            androidPlugin.OpenWhatsAppNumber(phoneNumber);
        }

        public void GetQuettraPortrait()
        {
            androidPlugin.GetQuettraPortrait();
        }

        public string GetAndroidId()
        {
            return androidPlugin.GetAndroidId();
        }
        
        public void createWhatsAppContactIfDoesntExist(string phoneNumber, string displayName, string email)
        {
            androidPlugin.createWhatsAppContactIfDoesntExist(phoneNumber, displayName, email);
        }

        /// <summary>
        /// Sends the received id as-is; nothing here checks it for null or empty.
        /// </summary>
        [EventListener]
        void OnStartEvent(GcmIdReceivedEvent evt)
        {
            connection.SendPacket(new CM_REGISTER_DEVICE_PUSH_NOTIFICATION
            {
                pushNotificationRegId = evt.GcmId
            });
        }
    }
}
