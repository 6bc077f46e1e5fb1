using System.Collections.Generic;
using BranoVex.Interface.Views;
using BranoVex.Purchase;
using BranoVex.State;
using UnityEngine;

namespace BranoVex.Analytics
{
    using GameState = BranoVex.State.GameState;

    /// <summary>
    /// Every method is a no-op, so callers can report events and nothing is sent or recorded.
    /// </summary>
    public class DefaultLocalyticsService : IAnalyticsService, ILocalyticsService
    {
        public void ReportPurchase(string productId, string currencyCode, float cost, string transactionId, bool isFBLoggedIn,
            int gamesPlayed, int gamesWon, long chips,
            GameState state, int totalSeconds, AppStorePurchaseResult result, NetworkReachability networkReachability,
            Dictionary<string, string> attributes)
        {
        }

        public void ReportTimeToValidateReceipt(double totalSeconds, NetworkReachability internetReachability)
        {
        }

        public void ReportScreenTransition(string fromScreenName, string toScreenName)
        {
        }

        public void ReportRateUsResult(bool didRateUsNow, int popupCount)
        {
        }

        public void ReportFBConnectStatus(bool isFBConnected, int fbConnectAdCount)
        {
        }

        public void ReportTimeToStartGame(float time)
        {
        }

        public void ReportTimeToJoinGame(float time)
        {
        }

        public void ReportFriendsInvitedToGame(int friendsInvited)
        {
        }

        public void ReportFriendsInvitedToTable(int friendsInvited = 1)
        {
        }

        public void ReportFriendAcceptedInviteToTable()
        {
        }

        public void ReportGameStarted(Dictionary<string, string> attributes)
        {
        }

        public void ReportGameSessionSummary(Dictionary<string, string> attributes)
        {
        }

        public void ReportInternetConnectionType(string type)
        {
        }

        public void ReportLobbySummary(Dictionary<string, string> attributes)
        {
        }

        public void ReportBannerAdClicked()
        {
        }
    
        public void ReportShownBannerAd()
        {
        }

        public void ReportInterstitialAdClicked()
        {
        }

        public void ReportShownInterstitialAd()
        {
        }

        public void ReportRequestedOffers()
        {
        }

        /// <summary>
        /// Whether the Localytics SDK is enabled.
        /// </summary>
        /// <value>True if enabled, false otherwise.</value>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Opens or resumes a session.
        /// </summary>
        public void startSession()
        {
        }

        /// <summary>
        /// Enables or disables enhanced logging for debugging purposes.
        /// </summary>
        /// <param name="shouldEnable">True to enable, false to disable.</param>
        public void setLoggingEnabled(bool shouldEnable)
        {
        }

        /// <summary>
        /// Sets the name that identifies a the customer.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        public void setCustomerId(string customerId)
        {
        }

        /// <summary>
        /// Sets the provided identifier to the provided value.
        /// Use this to set a persistent attribute/value that will be sent with every event and profile update.
        /// </summary>
        /// <param name="identifier">The identifier name.</param>
        /// <param name="value">Data used to identify a specific customer.</param>
        public void setValueForIdentifier(string identifier, string value)
        {
        }

        /// <summary>
        /// Tags the current screen.
        /// </summary>
        /// <param name="screenName">The name of the screen the customer is currently viewing.</param>
        public void tagScreen(string screenName)
        {
        }

        /// <summary>
        /// Tags an event.
        /// </summary>
        /// <param name="eventName">The name of the event that occurred.</param>
        public void tagEvent(string eventName)
        {
        }

        /// <summary>
        /// Tags an event with custom dimensions.
        /// </summary>
        /// <param name="eventName">The name of the event that occurred.</param>
        /// <param name="attributes">Data to be associated with the event.</param>
        public void tagEventWithAttributes(string eventName, Dictionary<string, string> attributes)
        {
        }

        /// <summary>
        /// Tags an event, including reporting values and according to the specified value policy.
        /// </summary>
        /// <param name="eventName">The name of the event that occurred.</param>
        /// <param name="attributes">Data to be associated with the event.</param>
        /// <param name="reportAttributes">List of Attributes to be compared in the campaign rule</param>
        /// <param name="customerValueIncrease">Value of the event to the customer.</param>
        public void tagEventWithAttributesAndReportAttributes(string eventName, Dictionary<string, string> attributes,
            List<string> reportAttributes, long customerValueIncrease)
        {
        }
    }
}
