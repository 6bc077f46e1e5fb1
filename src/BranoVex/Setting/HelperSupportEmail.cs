/*
 * Builds a support message and opens it as a mailto link. EmailSupport writes a prompt line, two
 * blank lines and a start marker, then each spec the caller passes, the device id, name and model
 * from SystemInfo, and an end marker. Email puts the configured address, a subject taken from
 * SupportConfig.DisplayName and the body into the link, and passes it to Application.OpenURL.
 */
using System.Text;
using CmnTools.Suice;
using BranoVex.Config;
using BranoVex.Interface;
using BranoVex.Util;
using BranoVex.Util.Extension;
using UnityEngine;

namespace BranoVex.Setting
{
    [Singleton]
    public class HelperSupportEmail
    {
        /// <summary>
        /// Each label is written as "label value" through AppendFormat with "{0} {1}".
        /// </summary>
        private const string DEVICE_NAME = "Device Name:";
        private const string DEVICE_ID = "Device Id:";
        private const string DEVICE_MODEL = "Device Model:";

        private const string SUBJECT = "Ralletec's TeenPatti Mobile Support";

        private const string TEXT = "How can we help?";

        /// <summary>
        /// These two marker lines frame the device details in the body.
        /// </summary>
        private const string START_DO_NOT_MODIFY = "==== DO NOT MODIFY BELOW =======";
        private const string END_DO_NOT_MODIFY = "================================";

        private BranoVexConfig config;

        [Inject]
        public HelperSupportEmail(BranoVexConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// The device properties are read from SystemInfo on every call, so nothing is cached.
        /// </summary>
        private string DeviceName
        {
            get
            {
                return SystemInfo.deviceName;
            }
        }

        private string DeviceModel
        {
            get
            {
                return SystemInfo.deviceModel;
            }
        }

        private string DeviceId
        {
            get
            {
                return SystemInfo.deviceUniqueIdentifier;
            }
        }

        public void EmailSupport(params string[] deviceSpecs)
        {
            // Three AppendLine calls end the prompt line and then add two blank lines before the
            // marker.
            var builder = new StringBuilder()
                .Append(TEXT).AppendLine().AppendLine().AppendLine()
                .Append(START_DO_NOT_MODIFY).AppendLine();

            // With no arguments, params gives an empty array and no spec lines are written. An
            // explicit null array makes foreach throw NullReferenceException.
            foreach (var deviceSpec in deviceSpecs)
            {
                builder.Append(deviceSpec).AppendLine();
            }

            // The end marker has no trailing newline, so it is the last text in the body.
            builder.AppendFormat("{0} {1}", DEVICE_ID, DeviceId).AppendLine()
                .AppendFormat("{0} {1}", DEVICE_NAME, DeviceName).AppendLine()
                .AppendFormat("{0} {1}", DEVICE_MODEL, DeviceModel).AppendLine()
                .Append(END_DO_NOT_MODIFY);

            Email(builder.ToString());
        }

        private void Email(string body)
        {
            // The subject and body are escaped with EscapeURL; the address is inserted as it is.
            var url = new StringBuilder()
                .AppendFormat("mailto:{0}?subject={1}&body={2}", config.SupportConfig.EmailAddress, config.SupportConfig.DisplayName.EscapeURL(), body.EscapeURL())
                .ToString();

            // Hands the mailto link to the platform's handler for that scheme.
            Application.OpenURL(url);
        }
    }
}
