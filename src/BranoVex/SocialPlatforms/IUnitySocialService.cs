/*
 * Social service contract covering login state, user id, login with optional success and failure
 * callbacks, and loading friend profiles.
 */
using System;
using UnityEngine;

namespace BranoVex.SocialPlatforms
{
	public interface IUnitySocialService
	{
		Boolean IsLoggedIn{ get; }
		String UserId{ get; }

		void Login(Action OnSuccess = null, Action OnFailure = null);
		void LoadFriends(Action<UnityEngine.SocialPlatforms.IUserProfile[]> OnReceivedFriends);
	}
}
