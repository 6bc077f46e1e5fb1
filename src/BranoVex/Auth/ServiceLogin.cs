/*
 * Chooses between guest (device) and Facebook login, drives ServiceAuth and reports progress for
 * the loading screen. On the first init event it logs in as a guest unless a PlayerPrefs flag
 * shows that Facebook was used before. A Facebook login first goes through IServiceFacebook, and
 * only its success event starts server login with the Facebook type and sets the flag. A failure
 * clears the flag and falls back to guest login or the login screen. Two LoadingStatus objects,
 * with the connection status nested under the auth status, follow connection, pause and auth
 * events.
 */
using CmnTools.Suice;
using UnityEngine;
using BranoVex.Data.Wrappers;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Network;
using BranoVex.Network.Event;
using BranoVex.SocialPlatforms.Facebook;
using BranoVex.SocialPlatforms.Facebook.Event;
using BranoVex.Interface;
using BranoVex.Data;
using BranoVex.Auth.Event;
using BranoVex.CommonInterface;
using BranoVex.Interface.Common.Login;
using BranoVex.Interface.Common.Notifications;
using BranoVex.Shutdown;
using BranoVex.Util;

namespace BranoVex.Auth
{
    [Singleton]
	public class ServiceLogin : IServiceLogin
    {
		/// <summary>
		/// Only whether this key exists matters; the stored value is never read.
		/// </summary>
		private const string HAS_LOGGED_IN__TO_FB_BEFORE_KEY = "fb_login";

	    private readonly IGuiService guiService;
	    private readonly IServiceAuth authService;
	    private readonly IServiceShutdown serviceShutdown;
	    private readonly IServiceFacebook serviceFacebook;
		private readonly IGlobalEventDispatcher eventDispatcher;
		/// <summary>
		/// Makes sure only the first init event can start the automatic guest login.
		/// </summary>
		private bool firstTimeLoginHandled;

		private readonly LoadingStatus authedToServerStatus = new LoadingStatus("AuthedToServerStatus");
		private readonly LoadingStatus connectingToServerStatus = new LoadingStatus("ConnectedLoadingStatus");

        [Inject]
        public ServiceLogin(IServiceAuth authService, IServiceFacebook facebookService, IServiceShutdown serviceShutdown, GlobalEventDispatcher ged, IGuiService guiService, IGlobalEventDispatcher eventDispatcher)
		{
            this.guiService = guiService;
			this.authService = authService;
		    this.serviceShutdown = serviceShutdown;
            serviceFacebook = facebookService;
			this.eventDispatcher = eventDispatcher;

			// Nests the connection status under the auth status, so progress is reported as one
			// loading chain.
			authedToServerStatus.SetChildLoadingStatus(connectingToServerStatus);
		}

        public bool IsLoggedIn { get { return authService.IsAuthenticated; } }
		public bool IsLoggedInAsGuest
		{
			get
			{
				return AuthType == AuthenticationType.Device;
			}
		}

        public AuthenticationType AuthType { get; private set; }

	    [EventListener]
	    private void OnStartEvent(EventInit evnt)
	    {
			AutoLoginGuest();
	    }

	    private void AutoLoginGuest()
	    {
			if(!firstTimeLoginHandled)
			{
				firstTimeLoginHandled = true;

				// If Facebook was used before, no login is started here.
				if (!HasFbLoggedInBefore())
				{
					LoginGuest();
				}
			}
		}

		[EventListener]
		private void OnConnectedToServer(EventConnectedToServer connectedStateUpdated)
		{
			connectingToServerStatus.Progress = LoadingStatus.COMPLETED_PROGRESS;
		}

		[EventListener]
		private void OnGamePaused(UnityApplicationPauseEvent evt)
		{
			if(evt.IsPaused)
			{
				// A pause resets connection progress, so the loading status shows the reconnect.
				connectingToServerStatus.Progress = 0f;
			}
		}

		[EventListener]
		private void OnSuccessfullyAuthed(EventAuthResponse authResponse)
		{
			// Only SUCCESS marks auth as complete; any other response resets it to 0.
			authedToServerStatus.Progress = authResponse.Response == AuthResponse.SUCCESS ? LoadingStatus.COMPLETED_PROGRESS : 0f;

			// The server rejected a Facebook account already tied to this device, so the type
			// falls back to Device, Facebook is logged out and the flag is cleared so the next
			// start logs in as a guest.
			if(authResponse.Response == AuthResponse.FB_ACCOUNT_ALREADY_EXIST_ON_DEVICE && AuthType == AuthenticationType.Facebook)
			{
				AuthType = AuthenticationType.Device;
				serviceFacebook.Logout();
				UpdateHasFbLoggedInBefore(false);
			}
		}

		[EventListener]
		private void OnLoggedOut(EventLoggedOut loggedOutEvent)
		{
			authedToServerStatus.Progress = 0f;
		}

		private void DisplayAuthenticationProgress()
		{
		}

		[EventListener]
		private void OnFacebookLoginFailed(EventFacebookLoginFail evt)
		{
			UpdateHasFbLoggedInBefore(false);
			// The failure event decides whether to fall back to guest login or show the login
			// screen.
			if (evt.autoLoginAsGuest)
			{
				LoginGuest();
			}
			else
			{
				ShowLoginScreen();
			}
		}

		private void ShowLoginScreen()
		{
			guiService.OpenView<ControllerCommonLoading>((controller) =>
			{
				controller.LoadingBar = true;
				// The login view is passed in as the loading controller's status.
				controller.SetLoadingStatus(guiService.OpenView<ControllerCommonLogin>()); 
			});
		}

        public void LoginGuest()
        {
            Debug.Log("Attempting to login as Guest");
            eventDispatcher.BroadcastEvent(new EventShowConnectionNotificationStatus());
			// Facebook is logged out only when the network can be reached.
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
			    if(serviceFacebook.IsLoggedIn)
                    serviceFacebook.Logout();
			}

			// Any current or pending session is ended first, because Authenticate rejects a call
			// while one is still authenticating.
			LogoutIfAuthenticated();

            // AuthType is set inside the call, before the request goes out.
            authService.Authenticate(AuthType = AuthenticationType.Device);
            DisplayAuthenticationProgress();
        }

        public void LoginFacebook()
        {
            Debug.Log("Attempting to login as Facebook");
            
            guiService.OpenView<ControllerCommonLoading>();
            eventDispatcher.BroadcastEvent(new EventShowConnectionNotificationStatus());
            // Server login is not started here; it starts in LoggedIntoFacebook when the success
            // event arrives.
            serviceFacebook.Login();
            DisplayAuthenticationProgress();
        }

		private void LogoutIfAuthenticated()
		{
			if(authService.IsAuthenticated || authService.IsAuthenticating)
				authService.Logout();
		}

        [EventListener]
        private void LoggedIntoFacebook(EventFacebookLoginSuccess fbLoginEvent)
        {
			LogoutIfAuthenticated();
			authService.Authenticate(AuthType = AuthenticationType.Facebook);
			// The flag is set once the request has been sent, before the server replies; a
			// rejection clears it again in OnSuccessfullyAuthed.
			UpdateHasFbLoggedInBefore(true);
        }

        public void Logout()
        {
            authService.Logout();
			// Leaving a Facebook session also ends the Facebook login and clears the flag, so the
			// next start logs in as a guest.
			if (AuthType == AuthenticationType.Facebook) {
				AuthType = AuthenticationType.Device;
				serviceFacebook.Logout ();
				UpdateHasFbLoggedInBefore(false);
			}
			guiService.OpenView<ControllerCommonLoading>((loadingInterface) => 
				loadingInterface.SetLoadingStatus(
					guiService.OpenView<ControllerCommonLogin>()));
        }

	    private bool HasFbLoggedInBefore()
	    {
			return PlayerPrefs.HasKey(HAS_LOGGED_IN__TO_FB_BEFORE_KEY);
	    }

		private void UpdateHasFbLoggedInBefore(bool hasLoggedIn)
		{
			if(hasLoggedIn)
				PlayerPrefs.SetInt(HAS_LOGGED_IN__TO_FB_BEFORE_KEY,1);
			else
				PlayerPrefs.DeleteKey(HAS_LOGGED_IN__TO_FB_BEFORE_KEY);
		}
	}
}
