/*
 * Wraps the Prime31 Facebook plugin's static calls and events behind IServiceFacebook, announcing
 * logins on the global event dispatcher. The plugin is initialized on Unity start; when it reports
 * an opened session, a graph request for the player's profile fills the user info, and only then
 * is the success event broadcast, while an error along the way broadcasts the failure event
 * instead. The user info and friend count are the shared state: logging in fills them, Logout
 * clears them, and several properties are read from them. Posting, invites and friend lists pass
 * straight to the plugin, with results coming back through callbacks.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using CmnTools.Suice;
using Prime31;
using BranoVex.Config;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.SocialPlatforms.Facebook.Event;
using UnityEngine;

namespace BranoVex.SocialPlatforms.Facebook.P31
{
    /// <summary>
    /// IServiceFacebook over the Prime31 Facebook plugin. A cached session is reopened at start;
    /// every opened session loads the player's graph profile before the login is announced.
    /// </summary>
    public class P31ServiceFacebook : IServiceFacebook
    {
        /// <summary>
        /// System.Text.Json skips fields by default, and the graph classes below hold public fields
        /// named after the graph's JSON keys.
        /// </summary>
        private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

        private readonly BranoVexConfig config;
        private readonly GlobalEventDispatcher ged;
        private FacebookUserInfo userInfo;
        /// <summary>
        /// Last count read from the graph; kept when a later request fails.
        /// </summary>
        private int friendsCount;

        public event Action<FacebookPostType, String> OnSuccessfulWallPost;

        [Inject]
        public P31ServiceFacebook(BranoVexConfig config, GlobalEventDispatcher ged)
        {
            this.config = config;
            this.ged = ged;
            FacebookManager.sessionOpenedEvent += OnSessionOpened;
            FacebookManager.loginFailedEvent += OnLoginFailed;
        }

        public bool HasFriends { get { return friendsCount > 0; } }
        /// <summary>
        /// False between the session opening and the profile arriving, since userInfo is set only
        /// once the "me" request answers.
        /// </summary>
        public bool IsLoggedIn { get { return FacebookCombo.isSessionValid() && userInfo != null; } }
        public string AccessToken { get { return FacebookCombo.getAccessToken(); } }
        public IFacebookUserInfo UserInfo { get { return userInfo; } }
        public bool HasLoggedInBefore { get { return userInfo != null; } }
        /// <summary>
        /// Same value as HasLoggedInBefore: true once a profile has loaded, until Logout.
        /// </summary>
        public bool HasReceivedFBBonus { get { return HasLoggedInBefore; } }

        [EventListener]
        private void OnStartEvent(UnityStartEvent evt)
        {
            FacebookCombo.init();
        }

        public void Login()
        {
            FacebookCombo.loginWithReadPermissions(config.FacebookConfig.Permissions);
        }

        public void Logout()
        {
            FacebookCombo.logout();
            // Clearing userInfo makes IsLoggedIn, HasLoggedInBefore and HasReceivedFBBonus false.
            userInfo = null;
            friendsCount = 0;
        }

        private void OnSessionOpened()
        {
            FacebookCombo.graphRequest("me", (error, json) =>
            {
                if (error != null)
                {
                    // A profile request error is reported as a failed login, so listeners see
                    // failure even though the session opened.
                    OnLoginFailed(error);
                    return;
                }
                userInfo = JsonSerializer.Deserialize<FacebookUserInfo>(json, jsonOptions);
                // Replaces any token field from the JSON with the session's own access token.
                userInfo.token = FacebookCombo.getAccessToken();
                // Fire-and-forget: the success event goes out before the count arrives, so
                // HasFriends may still be false when listeners run.
                GetAllFacebookFriendsCount(count => { });
                ged.BroadcastEvent(new EventFacebookLoginSuccess());
            });
        }

        private void OnLoginFailed(string error)
        {
            Debug.Log("Facebook login failed: " + error);
            // autoLoginAsGuest stays false here.
            ged.BroadcastEvent(new EventFacebookLoginFail());
        }

        public void InvitePlayer(String invitationToken)
        {
            InvitePlayers(invitationToken);
        }

        public void InvitePlayers(params String[] invitationTokens)
        {
            FacebookCombo.showAppRequestDialog(config.FacebookConfig.InviteMessage, config.FacebookConfig.InviteTitle, invitationTokens, null);
        }

        public void ShowPlayerInviteDialog(Action<String, List<String>> onInvited = null)
        {
            FacebookCombo.showAppRequestDialog(config.FacebookConfig.InviteMessage, config.FacebookConfig.InviteTitle, null, onInvited);
        }

        public void PostFeed(FacebookPostType postType, String title, String img, String description, Boolean trackPost = false, Action<String> onSuccess = null, String action = null, Dictionary<String, String[]> properties = null)
        {
            // The post text is title, a line break and description; on success onSuccess gets the
            // post id first, then OnSuccessfulWallPost gets postType and action.
            FacebookCombo.post(title + "\n" + description, img, null, postId =>
            {
                if (onSuccess != null)
                {
                    onSuccess(postId);
                }
                if (OnSuccessfulWallPost != null)
                {
                    OnSuccessfulWallPost(postType, action);
                }
            });
        }

        public void PublishOpenGraphAction(FbOpenGraphAction openGraphAction)
        {
            // The image argument is the configured objects location followed by the object type.
            FacebookCombo.post(openGraphAction.Action + " " + openGraphAction.ObjectTitle, config.FacebookConfig.OpenGraphObjectsLocation + openGraphAction.ObjectType, null, null);
        }

        public void PostScreenShot(byte[] screenshotPngBytes)
        {
            FacebookCombo.post(config.FacebookConfig.PostScreenShotMessage, config.FacebookConfig.GameLocation, screenshotPngBytes, null);
        }

        public void GetFacebookInvitableFriends(Action<List<FacebookFriend>> onResult)
        {
            // An error gives an empty list rather than null, so onResult can iterate at once.
            FacebookCombo.graphRequest("me/invitable_friends", (error, json) =>
                onResult(error != null ? new List<FacebookFriend>() : JsonSerializer.Deserialize<FriendList>(json, jsonOptions).data));
        }

        public void GetAllFacebookFriendsCount(Action<int> callback)
        {
            FacebookCombo.graphRequest("me/friends", (error, json) =>
            {
                if (error == null)
                {
                    friendsCount = JsonSerializer.Deserialize<FriendList>(json, jsonOptions).summary.total_count;
                }
                // Runs on error too, with the previous count: a stored 12 and a failed request
                // report 12.
                callback(friendsCount);
            });
        }

        private class FriendList
        {
            public List<FacebookFriend> data;
            public FriendSummary summary;
        }

        private class FriendSummary
        {
            public int total_count;
        }

        private class FacebookUserInfo : IFacebookUserInfo
        {
            /// <summary>
            /// One field per graph profile key; token is filled from the session, not the JSON.
            /// </summary>
            public string id, name, first_name, last_name, username, gender, email, token;

            public string Id { get { return id; } }
            public string AccessToken { get { return token; } }
            public string Name { get { return name; } }
            public string FirstName { get { return first_name; } }
            public string LastName { get { return last_name; } }
            public string Username { get { return username; } }
            public string Gender { get { return gender; } }
            public string Email { get { return email; } }
        }
    }
}
