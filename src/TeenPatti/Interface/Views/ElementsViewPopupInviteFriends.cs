/*
 * Invite-friends popup elements, valued 0 to 39 in alphabetical order. They cover backgrounds,
 * close and invite buttons, the Facebook and WhatsApp sections, a search bar with placeholder,
 * labels, a scrolling list subview and three tabs. Values are explicit, so a new element needs 40
 * even if its name sorts earlier.
 */
using System;


namespace TeenPatti.Interface.Views
{
	[Serializable]
	public enum ElementsViewPopupInviteFriends
	{
		Background = 0,
		BackgroundInvite = 1,
		BackgroundSearch = 2,
		ButtonClose = 3,
		ButtonFacebook = 4,
		ButtonFacebookInviteFriends = 5,
		ButtonInviteAll = 6,
		ButtonInviteTable = 7,
		ButtonSelectInvite = 8,
		ButtonTint = 9,
		ButtonWhatsapp = 10,
		EmptySocialNetwork = 11,
		FacebookInviteFriends = 12,
		FreeChips = 13,
		HasSocialNetwork = 14,
		IconFacebook = 15,
		IconWhatsapp = 16,
		InputLabelSearch = 17,
		LabelEarn10Lakhs = 18,
		LabelFacebook = 19,
		LabelFBFriends = 20,
		LabelFBInviteAll = 21,
		LabelForInviting = 22,
		LabelGet50kChips = 23,
		LabelInvite = 24,
		LabelInviteTable = 25,
		LabelPlay = 26,
		LabelSearch = 27,
		LabelSearchPlaceholder = 28,
		LabelSelectInvite = 29,
		LabelWAFriends = 30,
		LabelWhatsapp = 31,
		LabelWithFriends = 32,
		SearchBar = 33,
		SocialFacebook = 34,
		SocialWhatsapp = 35,
		SubViewScrollList = 36,
		TabInviteFBFriends = 37,
		TabInviteWAFriends = 38,
		TabPlayWithFriends = 39
	}
}
