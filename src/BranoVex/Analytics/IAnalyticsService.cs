/*
 * Declares the game's analytics reports, one method per report, covering purchases, receipt and
 * game-start timings, screen transitions, rate-us answers, friend invites, session and lobby
 * summaries, and ad events. AnalyticsManager implements it by forwarding each call unchanged.
 */
using System.Collections.Generic;
using BranoVex.Purchase;
using UnityEngine;

namespace BranoVex.Analytics
{
    using GameState = BranoVex.State.GameState;

    /// <summary>
    /// The game's analytics reports; each implementation passes them to one analytics service.
    /// </summary>
    public interface IAnalyticsService
    {
        /// <summary>
        /// The purchase report joins the store result with the player's login state, progress,
        /// chips, game state, play time, network state and free-form attributes.
        /// </summary>
        void ReportPurchase(string productId, string currencyCode, float cost, string transactionId, bool isFBLoggedIn, int gamesPlayed, int gamesWon, long chips, GameState state, int totalSeconds, AppStorePurchaseResult result, NetworkReachability networkReachability, Dictionary<string, string> attributes);
        void ReportTimeToValidateReceipt(double totalSeconds, NetworkReachability internetReachability);
        void ReportScreenTransition(string fromScreenName, string toScreenName);
        void ReportRateUsResult(bool didRateUsNow, int popupCount);
        void ReportFBConnectStatus(bool isFBConnected, int fbConnectAdCount);
        void ReportTimeToStartGame(float time);
        void ReportTimeToJoinGame(float time);
        void ReportFriendsInvitedToGame(int friendsInvited);
        /// <summary>
        /// A default value on an interface method applies to calls made through the interface type,
        /// so a call with no argument here reports one friend.
        /// </summary>
        void ReportFriendsInvitedToTable(int friendsInvited = 1);
        void ReportFriendAcceptedInviteToTable();
        void ReportGameStarted(Dictionary<string, string> attributes);
        void ReportGameSessionSummary(Dictionary<string, string> attributes);
        void ReportInternetConnectionType(string type);
        void ReportLobbySummary(Dictionary<string, string> attributes);
        void ReportBannerAdClicked();
        void ReportShownBannerAd();
        void ReportInterstitialAdClicked();
        void ReportShownInterstitialAd();
        void ReportRequestedOffers();
    }
}
