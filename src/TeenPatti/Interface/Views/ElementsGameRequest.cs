/*
 * Game request entry elements: accept and cancel buttons, friend name, profile image and circle,
 * time.
 */
using System;


namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsGameRequest
	{
		ElementButtonAccept = 0,
		ElementButtonCancel = 1,
		ElementFriendName = 2,
		ElementProfileImage = 3,
		ElementTime = 4,
		ProfileImageCircle = 5
	}
}
