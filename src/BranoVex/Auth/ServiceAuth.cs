/*
 * Tracks whether this client is authenticated with the game server and sends device or Facebook
 * login requests through IAuthProtocol. Authenticate records the requested type, sets the state to
 * Authenticating and sends the matching request. The server's reply arrives as
 * EventReceivedAuthResponsePacket, which sets the state to Authenticated or back to WaitingForAuth
 * and is then rebroadcast as EventAuthResponse. A disconnect or an app pause drops the state to
 * WaitingForAuth, and the next connection event repeats the last login type if an attempt was made
 * since the last Logout. On success it also tells the connection the client is loaded, requests a
 * push id and may ask the device plugin for a portrait, which is sent on to the server once it
 * arrives.
 */
using CmnTools.Suice;
using System;
using System.Collections;
using UnityEngine;
using TeenPatti.Network.Packets;
using BranoVex.AndroidPlugin;
using BranoVex.AndroidPlugin.Events;
using BranoVex.Auth.Event;
using BranoVex.Device;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using BranoVex.Network.Event;
using BranoVex.Data;
using BranoVex.Config;
using BranoVex.SocialPlatforms.Facebook;
using BranoVex.Util.Precondition;

namespace BranoVex.Auth
{
	[Singleton]
	public class ServiceAuth : IServiceAuth
    {
		private readonly Network.Connection connection;
        private readonly GlobalEventDispatcher ged;
	    private readonly IDevicePlugin devicePlugin;
        private readonly BranoVexConfig config;
        private readonly IServiceFacebook serviceFacebook;
        private readonly IAuthProtocol authProtocol;
	    private readonly IGuiService guiService;

        private Action<AuthResponse> authenticationCallback;
        /// <summary>
        /// Remembered so OnConnectedToServer can repeat the same kind of login after a reconnect.
        /// </summary>
        private AuthenticationType lastAuthenticationType;
		/// <summary>
		/// Set by each auth response to whether it was SUCCESS, and cleared by Logout; it goes with
		/// every login request so the server can tell a repeat login from a first one.
		/// </summary>
		private bool hasAuthedBefore;
		/// <summary>
		/// Set by Authenticate and cleared by Logout; it stops a connection event from starting a
		/// login before any login was asked for, or after a logout.
		/// </summary>
		private bool hasAttemptedAuth;
		private ServiceAuthState authState = ServiceAuthState.WaitingForAuth;

		[Inject]
		public ServiceAuth(
		    BranoVexConfig config,
            Network.Connection connection, 
            IDevicePlugin devicePlugin,
            IServiceFacebook serviceFacebook,
		    GlobalEventDispatcher ged,
            IAuthProtocol authProtocol,
            IGuiService guiService
        ){
		    this.ged = ged;
		    this.authProtocol = authProtocol;
            this.config = config;
			this.connection = connection;
		    this.guiService = guiService;
			this.devicePlugin = devicePlugin;
            this.serviceFacebook = serviceFacebook;
		}

	    public bool IsAuthenticating
	    {
	        get
	        {
	            return authState == ServiceAuthState.Authenticating;
	        }
	    }

		public bool IsAuthenticated
		{
		    get
		    {
		        return authState == ServiceAuthState.Authenticated;
		    }
		}

	    public void Authenticate(AuthenticationType authType)
	    {
			// Guards against re-entry while a login is pending; the resets in the disconnect,
			// pause and failure handlers are what let a later call pass this check.
			Preconditions.CheckArgument(!IsAuthenticating, "Already authenticating, make sure you didn't call authenticate twice!");
            Debug.Log("Starting authentication for type: " + authType);
            
            // State and type are stored before dispatch: FBLogin may set the state back, and a
            // reconnect reads lastAuthenticationType.
            authState = ServiceAuthState.Authenticating;
            lastAuthenticationType = authType;
		    hasAttemptedAuth = true;

            switch (authType)
            {
                case AuthenticationType.Device:
                    DeviceLogin();
                break;

                case AuthenticationType.Facebook:
                    FBLogin();
                break;

                default:
                    // Reached for any type other than Device or Facebook.
                    throw new UnsupportedAuthTypeException();
            }
        }

	    [EventListener]
	    private void OnConnectedToServer(EventInit connectionInitialized)
	    {
			// Both checks are needed: the state shows the session was dropped, and
			// hasAttemptedAuth makes sure a login was started since the last Logout, so
			// reconnecting after a logout does not log in again.
			if(authState == ServiceAuthState.WaitingForAuth && hasAttemptedAuth)
	        {
                Debug.Log("Successfully reconnected, attempting to re authenticate...");
	            Authenticate(lastAuthenticationType);
	        }
	    }

		[EventListener]
		private void OnDisconnectedFromServer(EventDisconnectedFromServer evt)
		{
		    // Going back to WaitingForAuth lets the next connection event log in again and lets
		    // Authenticate pass its guard.
		    authState = ServiceAuthState.WaitingForAuth;
		}

		[EventListener]
		private void OnGamePaused(UnityApplicationPauseEvent evt)
		{
			// Only pausing resets the state; resuming changes nothing here, and login is repeated
			// when the connection event arrives.
			if(evt.IsPaused)
			{
			    authState = ServiceAuthState.WaitingForAuth;                
			}
		}

		public void Logout()
		{
		    Debug.Log("Auth Service is logging out...");

            // Clearing both flags means the next request counts as a first login and no automatic
            // re-login happens on the next connection.
            hasAuthedBefore = false;
            hasAttemptedAuth = false;
            authState = ServiceAuthState.WaitingForAuth;

            // Listeners receive EventLoggedOut before the connection is closed.
            ged.BroadcastEvent(new EventLoggedOut());
            connection.Disconnect();
        }

        [EventListener]
        private void OnReceiveAuthResponse(EventReceivedAuthResponsePacket evt)
		{
            Debug.Log("Received Auth response" + evt.AuthResponse);
			// The assignment inside the condition stores the result, so any failure resets
			// hasAuthedBefore to false for the next request.
			if((hasAuthedBefore = evt.AuthResponse == AuthResponse.SUCCESS))
			{
				connection.OnClientFullyLoaded();
				authState = ServiceAuthState.Authenticated;
                devicePlugin.RequestPushNotificationDeviceId();
				var deepLinkKey = devicePlugin.GetAndConsumeDeepLinkData();
				if(!string.IsNullOrEmpty(deepLinkKey))
				{
					// For example "/play-now/table/5" loses "/play-now" to give "/table/5", then
					// slashes become colons to give ":table:5".
					deepLinkKey =deepLinkKey.Replace("/play-now", string.Empty).Replace("/", ":");
					Debug.Log("Started from Deep Link: " + deepLinkKey);
				}
				SendQuettraPortraitUpdate();
			}
			else
			{
				// FB_ACCOUNT_ALREADY_EXIST_ON_DEVICE gets its own message; every other failure
				// uses the generic message with the response name filled in.
				guiService.ShowGenericPopup(new PopupCommonMessageData(GameDataKeyHelper.ToLocalizationText(GameDataKey.AuthService_Error_Title), 
					evt.AuthResponse == AuthResponse.FB_ACCOUNT_ALREADY_EXIST_ON_DEVICE ? 
			        GameDataKeyHelper.ToLocalizationText(GameDataKey.AuthService_Error_FbAnotherAcc) : 
					GameDataKeyHelper.ToLocalizationText(GameDataKey.AuthService_Error_Msg, evt.AuthResponse.ToString()),GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk)));
				// Resetting the state lets a new Authenticate call pass its guard.
				authState = ServiceAuthState.WaitingForAuth;
			}

			// Broadcast for success and failure alike, after the state has been updated, so
			// listeners such as ServiceLogin see the final state.
			ged.BroadcastEvent(new EventAuthResponse() {Response = evt.AuthResponse});
		}

		private void SendQuettraPortraitUpdate()
		{
			// 60 * 60 * 24 = 86400 seconds.
			var DAY_IN_SECONDS = 60*60*24;
			var quettraPortrait = "Quettra.Portrait.FetchTime";
			// Seconds since the Unix epoch, stored as a float because PlayerPrefs keeps it with
			// SetFloat.
			var currentTime = (float)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			var shouldSend = true;
			// Without a stored time the request is always sent; with one, e.g. last = 1000 and now
			// = 90000, 1000 + 86400 = 87400 < 90000, so it is sent.
			if (PlayerPrefs.HasKey(quettraPortrait))
			{
				var lastCollectionTime = PlayerPrefs.GetFloat(quettraPortrait);
				//moreThanDayAgo
				shouldSend = lastCollectionTime + DAY_IN_SECONDS < currentTime;
			}
			if (shouldSend) {
				// The time is saved before the request, so the one-day wait starts even if no
				// portrait comes back.
				PlayerPrefs.SetFloat (quettraPortrait, currentTime);
			    devicePlugin.GetQuettraPortrait();
			}
		}

		[EventListener]
		private void OnEventQuettraPortraitReceived(EventQuettraPortraitReceived evnt)
		{
			// The portrait arrives as a JSON string; scalar fields are read as strings and list
			// fields as ArrayLists converted to string arrays for the packet.
			var dictionary = (Hashtable)GA_MiniJSON.JsonDecode(evnt.Portrait);
			connection.SendPacket(new CM_QUETTRA_PORTRAIT
			{
				portrait = new PlayerPortrait
				{
					gender = (string)dictionary["gender"],
					mcc = (string)dictionary["mcc"],
					mnc = (string)dictionary["mnc"],
					carrier = (string)dictionary["carrier"],
					age = (string)dictionary["age"],
					locale = (string)dictionary["locale"],
					device = (string)dictionary["device"],
					googleAdId = (string)dictionary["googleAdId"],
					country = (string)dictionary["country"],
					city = (string)dictionary["city"],
					lifeStages = ((ArrayList)dictionary["lifeStages"]).ToArray(typeof(string)) as string[],
					categories = ((ArrayList)dictionary["categories"]).ToArray(typeof(string)) as string[],
					interests = ((ArrayList)dictionary["interests"]).ToArray(typeof(string)) as string[],
					brands_strong = ((ArrayList)dictionary["brands_strong"]).ToArray(typeof(string)) as string[],
					brands_medium = ((ArrayList)dictionary["brands_medium"]).ToArray(typeof(string)) as string[],
					brands_weak = ((ArrayList)dictionary["brands_weak"]).ToArray(typeof(string)) as string[]
				}
			});
		}

		[EventListener]
		private void onConsumePushNotificationKey(EventReceivedPushNotificationPacket evt)
		{
		    devicePlugin.ConsumePushNotificationKey();
		}

		private void DeviceLogin()
		{
			Debug.Log("Sending Device Login Auth Request");            
            // hasAuthedBefore tells the server whether the last login on this client succeeded.
            authProtocol.SendDeviceAuthRequest(hasAuthedBefore);
		}

		private void FBLogin()
		{
			// The state is reset before the check so that a failed check does not leave the
			// service stuck in Authenticating and blocking later Authenticate calls.
			if (!serviceFacebook.IsLoggedIn)
			{
				authState = ServiceAuthState.WaitingForAuth;
			}
			Preconditions.CheckArgument(serviceFacebook.IsLoggedIn, "Can't login with auth type Facebook unless Facebook.IsLoggedIn is set to true!");
            Debug.Log("Sending Facebook Auth Request");

            authProtocol.SendFacebookAuthRequest(serviceFacebook.AccessToken, hasAuthedBefore);
		}

        private class UnsupportedPlatformException : Exception
        {
            public UnsupportedPlatformException()
            {
            }
        }

        private class UnsupportedAuthTypeException : Exception
	    {
	        public UnsupportedAuthTypeException()
	        {
	        }
	    }
	}
}
