// Stands in for the Prime31 Facebook plugin (FacebookCombo calls and FacebookManager events): a sign-in that succeeds with
// the stand-in account of FacebookStandIn, a session kept in PlayerPrefs like the SDK's cached token, graph answers as
// JSON text, and app requests and posts recorded and printed instead of sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
    public static class FacebookManager
    {
        public static event Action sessionOpenedEvent;
        public static event Action<string> loginFailedEvent;

        internal static void Clear()
        {
            sessionOpenedEvent = null;
            loginFailedEvent = null;
        }

        internal static void OnSessionOpened()
        {
            if (sessionOpenedEvent != null)
            {
                sessionOpenedEvent();
            }
        }

        internal static void OnLoginFailed(string error)
        {
            if (loginFailedEvent != null)
            {
                loginFailedEvent(error);
            }
        }
    }

    public static class FacebookCombo
    {
        private const string SESSION_KEY = "P31.Facebook.AccessToken";

        /// <summary>Opens the cached session, if there is one.</summary>
        public static void init()
        {
            if (isSessionValid())
            {
                FacebookManager.OnSessionOpened();
            }
        }

        public static bool isSessionValid()
        {
            return getAccessToken() == FacebookStandIn.AccessToken;
        }

        public static string getAccessToken()
        {
            return PlayerPrefs.GetString(SESSION_KEY, string.Empty);
        }

        public static void loginWithReadPermissions(string[] permissions)
        {
            if (FacebookStandIn.LoginFails)
            {
                FacebookManager.OnLoginFailed("login cancelled");
                return;
            }
            PlayerPrefs.SetString(SESSION_KEY, FacebookStandIn.AccessToken);
            FacebookManager.OnSessionOpened();
        }

        public static void logout()
        {
            PlayerPrefs.DeleteKey(SESSION_KEY);
        }

        /// <summary>Answers "me", "me/friends" and "me/invitable_friends" with the graph's JSON.</summary>
        public static void graphRequest(string graphPath, Action<string, string> completionHandler)
        {
            object result;
            if (!isSessionValid())
            {
                completionHandler("no session", null);
                return;
            }
            switch (graphPath)
            {
                case "me":
                    result = new { id = FacebookStandIn.UserId, name = FacebookStandIn.Name };
                    break;
                case "me/friends":
                    result = new { data = new object[0], summary = new { total_count = FacebookStandIn.Friends.Count } };
                    break;
                case "me/invitable_friends":
                    result = new
                    {
                        data = FacebookStandIn.Friends.Select(f => new
                        {
                            id = f.Key, name = f.Value,
                            picture = new { data = new { url = "http://127.0.0.1/" + f.Key + ".png", is_silhouette = true } }
                        })
                    };
                    break;
                default:
                    completionHandler("unknown graph path " + graphPath, null);
                    return;
            }
            completionHandler(null, JsonSerializer.Serialize(result));
        }

        /// <summary>Sends an app request to the given friends; the handler gets the request id.</summary>
        public static void showAppRequestDialog(string message, string title, string[] to, Action<string, List<string>> completionHandler)
        {
            List<string> recipients = (to ?? FacebookStandIn.Friends.Keys.ToArray()).ToList();
            FacebookStandIn.SentRequests.Add(recipients);
            Debug.Log("Facebook stand-in: app request \"" + message + "\" to " + string.Join(", ", recipients));
            if (completionHandler != null)
            {
                completionHandler("request_" + FacebookStandIn.SentRequests.Count, recipients);
            }
        }

        /// <summary>Posts to the player's feed: a link with text, or a photo when image is set.</summary>
        public static void post(string message, string link, byte[] image, Action<string> completionHandler)
        {
            FacebookStandIn.Posts.Add(message);
            Debug.Log("Facebook stand-in: post \"" + message + "\" with link \"" + link + "\"" + (image != null ? " and a photo" : ""));
            if (completionHandler != null)
            {
                completionHandler("post_" + FacebookStandIn.Posts.Count);
            }
        }
    }

    /// <summary>
    /// Stand-in only: the account the sign-in logs into (from TEENPATTI_FB_USER_ID / TEENPATTI_FB_NAME or a test's
    /// assignment), its friends, whether the next sign-in fails, and what was sent.
    /// </summary>
    public static class FacebookStandIn
    {
        public static string UserId;
        public static string Name;
        public static bool LoginFails;
        public static Dictionary<string, string> Friends;
        public static readonly List<List<string>> SentRequests = new List<List<string>>();
        public static readonly List<string> Posts = new List<string>();

        static FacebookStandIn()
        {
            SetDefaults();
        }

        /// <summary>The token the server gets; it names the account.</summary>
        public static string AccessToken
        {
            get { return "fb-token-" + UserId; }
        }

        /// <summary>Back to the default account; also drops the handlers an earlier game left on the plugin's events.</summary>
        public static void Reset()
        {
            SetDefaults();
            FacebookManager.Clear();
        }

        private static void SetDefaults()
        {
            UserId = Environment.GetEnvironmentVariable("TEENPATTI_FB_USER_ID") ?? "100001";
            Name = Environment.GetEnvironmentVariable("TEENPATTI_FB_NAME") ?? "Facebook Player";
            LoginFails = false;
            Friends = new Dictionary<string, string> { { "100002", "Friend One" }, { "100003", "Friend Two" } };
            SentRequests.Clear();
            Posts.Clear();
        }
    }
}
