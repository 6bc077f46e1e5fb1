/*
 * Declares the Localytics calls: an Enabled flag, session start, logging, customer id and
 * identifier values, and screen and event tagging. The last tagging call also sends report
 * attributes and a customer value increase with the event.
 */
using System.Collections.Generic;

namespace BranoVex.Analytics
{
    /// <summary>
    /// The Localytics session and tagging calls.
    /// </summary>
    public interface ILocalyticsService
    {
        bool Enabled { get; }
        void startSession();
        void setLoggingEnabled(bool shouldEnable);
        void setCustomerId(string customerId);
        void setValueForIdentifier(string identifier, string value);
        void tagScreen(string screenName);
        void tagEvent(string eventName);
        void tagEventWithAttributes(string eventName, Dictionary<string, string> attributes);
        void tagEventWithAttributesAndReportAttributes(string eventName, Dictionary<string, string> attributes, List<string> reportAttributes, long customerValueIncrease);
    }
}
