using System;
using System.Collections.Generic;
using CmnTools.Suice;
using com.shephertz.app42.unity.plugin;

namespace BranoVex.SocialPlatforms.Facebook
{
	public enum FacebookImageSize
	{
		/// <summary>
		/// The values are pixel sizes, so casting to int gives the requested edge length, for
		/// example MEDIUM gives 100.
		/// </summary>
		SMALL = 50,
		MEDIUM = 100,
		LARGE = 200
	}

	public enum FacebookPostType
	{
		/// <summary>
		/// OTHER is the only defined post type, so OnSuccessfulWallPost handlers receive it for
		/// every post.
		/// </summary>
		OTHER = 0
	}

	/// <summary>
	/// Interface for gettting and setting the user's Facebook related properties.
	/// </summary>
	public interface IFacebookUserInfo
	{
		/// <summary>
		/// A string containing the id for the given users fb account
		/// </summary>
		String Id { get; }

		/// <summary>
		/// A string containing the access token for the given user
		/// </summary>
		String AccessToken{ get; }
		/// <summary>
		/// A string containing the full name of the user's FB account
		/// </summary>
		String Name{ get; }
		/// <summary>
		/// A string containing the first name of the user's FB account
		/// </summary>
		String FirstName{ get; }
		/// <summary>
		/// A string containing the last name of the user's FB account
		/// </summary>
		String LastName { get; }
		/// <summary>
		/// A string containing the username of the user's FB account
		/// </summary>
		String Username { get; }
		/// <summary>
		/// A string containing the gender of the user's FB account
		/// </summary>
		String Gender { get; }
		/// <summary>
		/// A string containing the email of the user's FB account
		/// </summary>
		String Email{ get; }
	}

	/// <summary>
	/// Interface for helping with the FB integration interface.
	/// </summary>
	public interface IServiceFacebook
	{
		/// <summary>
		/// Event which is fired when a OnSuccessfulWallPost is detected with an action associated with it.
		/// </summary>
		event Action<FacebookPostType, String> OnSuccessfulWallPost;

		/// <summary>
		/// Returns true if the user has friends on FB that also play this game
		/// </summary>
		Boolean HasFriends{ get; }

		/// <summary>
		/// Returns true if a current access token is set for the user.
		/// </summary>
		Boolean IsLoggedIn{ get; }

		/// <summary>
		/// Returns the user's current FB access token.
		/// </summary>
		String AccessToken{ get; }

		/// <summary>
		/// Info about the user from FB
		/// </summary>
		IFacebookUserInfo UserInfo{ get; }


		/// <summary>
		/// Method which logs the user into their facebook account
		/// </summary>
		void Login ();

		/// <summary>
		/// Method which logs out the user of their facebook account
		/// </summary>
		void Logout ();

		/// <summary>
		/// Check whether the user has logged in to facebook before (even on a different device).
		/// </summary>
		Boolean HasLoggedInBefore{ get; }

		/// <summary>
		/// Check for whether the user has already received the fb bonus
		/// </summary>
		Boolean HasReceivedFBBonus{ get; }

		/// <summary>
		/// Method which sends a request for a given invitation token to a user's fb account
		/// </summary>
		/// <param name="invitationToken">invitation token to pass (ex: reward_link)</param>
		void InvitePlayer (String invitationToken);

		/// <summary>
		/// Method which sends a request for a string array of invitation tokens to a user's fb account
		/// </summary>
		/// <param name="invitationTokens">string array of tokens to pass. ex: {"reward_link", "bonus_link"} would be passed to this method</param>
		void InvitePlayers (params String[] invitationTokens);

		/// <summary>
		/// Method which sends a request to open a dialog box for Facebook for the user.
		/// </summary>
		/// <param name="onInvited">invoked with request Id when request is successfully sent</param>
		void ShowPlayerInviteDialog (Action<String, List<String>> onInvited = null);

		/// <summary>
		/// Method which posts a feed to a user's FB wall
		/// </summary>
		/// <param name="title">Title which is written at the beginning of the post</param>
		/// <param name="img">A url containing the image for the object being linked with.</param>
		/// <param name="description">description of the post</param>
		void PostFeed (FacebookPostType postType, String title, String img, String description, Boolean trackPost = false, Action<String> onSuccess = null, String action = null, Dictionary<String, String[]> properties = null);

		/// <summary>
		/// Publishes the open graph action.
		/// </summary>
		/// <param name="openGraphAction">Open graph action.</param>
		void PublishOpenGraphAction(FbOpenGraphAction openGraphAction);

		/// <summary>
		/// Posts a screenshot to the user's feed.
		/// </summary>
		/// <param name="screenshotPngBytes">Byte[] containing the screen PNG.</param>
		void PostScreenShot(byte[] screenshotPngBytes);

		/// <summary>
		/// Send a request to Facebook API to get the user's invitable Facebook Friends.
		/// </summary>
		void GetFacebookInvitableFriends(Action<List<FacebookFriend>> onResult);

		/// <summary>
		/// Send a request to Facebook API count user's Facebook Friends.
		/// </summary>
		void GetAllFacebookFriendsCount (Action<int> callback);
	}
}
