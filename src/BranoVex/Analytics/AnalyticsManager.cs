/*
 * Forwards every IAnalyticsService report unchanged to the Localytics implementation. It also
 * turns two dispatched events into reports: SceneTransitionEvent becomes ReportScreenTransition
 * and RateUsEvent becomes ReportRateUsResult. The class adds no data and keeps no state beyond the
 * forwarding target, so what each report does is decided by that target.
 */
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex.Analytics.Events;
using BranoVex.EventDispatcher;
using BranoVex.Purchase;
using BranoVex.State;
using UnityEngine;

namespace BranoVex.Analytics
{
    using GameState = BranoVex.State.GameState;

    /// <summary>
    /// Passes every report on to the Localytics service, and reports screen transitions and
    /// rate-us answers from their events.
    /// </summary>
    public class AnalyticsManager : IAnalyticsService
    {
        /// <summary>
        /// This is the injected Localytics service seen through its report interface; every report
        /// method delegates to it.
        /// </summary>
        private readonly IAnalyticsService localytics;

        [Inject]
        public AnalyticsManager(ILocalyticsService localytics)
        {
            // The object bound to ILocalyticsService must also implement IAnalyticsService, or
            // this cast throws InvalidCastException when the manager is constructed.
            this.localytics = (IAnalyticsService)localytics;
        }

        [EventListener]
        private void OnSceneTransition(SceneTransitionEvent evt)
        {
            // The event's FromScene and ToScene go into the screen-transition report in that
            // order.
            ReportScreenTransition(evt.FromScene, evt.ToScene);
        }

        [EventListener]
        private void OnRateUs(RateUsEvent evt)
        {
            // The player's answer and the popup count from the event go straight into the rate-us
            // report.
            ReportRateUsResult(evt.DidRateUsNow, evt.PopupCount);
        }

        /// <summary>
        /// Each report passes its arguments through in the same order, so every signature here must
        /// stay in step with IAnalyticsService.
        /// </summary>
        public void ReportPurchase(string productId, string currencyCode, float cost, string transactionId, bool isFBLoggedIn, int gamesPlayed, int gamesWon, long chips, GameState state, int totalSeconds, AppStorePurchaseResult result, NetworkReachability networkReachability, Dictionary<string, string> attributes) { localytics.ReportPurchase(productId, currencyCode, cost, transactionId, isFBLoggedIn, gamesPlayed, gamesWon, chips, state, totalSeconds, result, networkReachability, attributes); }
        public void ReportTimeToValidateReceipt(double totalSeconds, NetworkReachability internetReachability) { localytics.ReportTimeToValidateReceipt(totalSeconds, internetReachability); }
        public void ReportScreenTransition(string fromScreenName, string toScreenName) { localytics.ReportScreenTransition(fromScreenName, toScreenName); }
        public void ReportRateUsResult(bool didRateUsNow, int popupCount) { localytics.ReportRateUsResult(didRateUsNow, popupCount); }
        public void ReportFBConnectStatus(bool isFBConnected, int fbConnectAdCount) { localytics.ReportFBConnectStatus(isFBConnected, fbConnectAdCount); }
        public void ReportTimeToStartGame(float time) { localytics.ReportTimeToStartGame(time); }
        public void ReportTimeToJoinGame(float time) { localytics.ReportTimeToJoinGame(time); }
        public void ReportFriendsInvitedToGame(int friendsInvited) { localytics.ReportFriendsInvitedToGame(friendsInvited); }
        /// <summary>
        /// This default of one friend applies to calls made on AnalyticsManager itself; calls made
        /// through the interface take the interface's default.
        /// </summary>
        public void ReportFriendsInvitedToTable(int friendsInvited = 1) { localytics.ReportFriendsInvitedToTable(friendsInvited); }
        public void ReportFriendAcceptedInviteToTable() { localytics.ReportFriendAcceptedInviteToTable(); }
        public void ReportGameStarted(Dictionary<string, string> attributes) { localytics.ReportGameStarted(attributes); }
        public void ReportGameSessionSummary(Dictionary<string, string> attributes) { localytics.ReportGameSessionSummary(attributes); }
        public void ReportInternetConnectionType(string type) { localytics.ReportInternetConnectionType(type); }
        public void ReportLobbySummary(Dictionary<string, string> attributes) { localytics.ReportLobbySummary(attributes); }
        public void ReportBannerAdClicked() { localytics.ReportBannerAdClicked(); }
        public void ReportShownBannerAd() { localytics.ReportShownBannerAd(); }
        public void ReportInterstitialAdClicked() { localytics.ReportInterstitialAdClicked(); }
        public void ReportShownInterstitialAd() { localytics.ReportShownInterstitialAd(); }
        public void ReportRequestedOffers() { localytics.ReportRequestedOffers(); }
    }
}
