/*
 * Numbers each scene and popup view, from the gift shop at 0 to the leaderboard popup at 33, with
 * no gaps. Every value is explicit, so a new view should take 34. C# accepts duplicate enum values
 * without complaint, so a reused number would silently make two names equal, and code telling
 * views apart by number could no longer distinguish them.
 */
using System;


namespace TeenPatti.Interface
{
	[Serializable]
	public enum SceneNames
	{
        ViewGiftsShop = 0,
        ViewGameTable = 1,
        ViewCommonLobby = 2,
        ViewCommonLoading = 3,
        ViewConnectToFacebook = 4,
        ViewPopupMessage = 5,

        ViewPopupProfile = 6,
        ViewPopupJoinSNG = 7,
        ViewPopupWaitingSNG = 8,
        ViewPopupResultSNG = 9,

        ViewPopupChat = 10,
        ViewPopupConnectToFB = 11,
        ViewPopupSettingsMenu = 12,
        ViewPopupIAP = 13,
        ViewPopupPurchaseFailure = 14,

        ViewPopupPurchaseComplete = 15,
        ViewPopupEditAvatar = 16,
        ViewCommonPopupGeneric = 17,
        ViewCommonNotification = 18,
        ViewPopupDailyBonus = 19,
        ViewPopupRate = 20,
        ViewPopupHowToPlay = 21,
        ViewPopupGameInfo = 22,
		ViewPopupTipDealer = 23,
		ViewNotificationJoinFriend = 24,

		ViewPopupConfirmation  = 25,
		ViewPopupInviteFriends = 26,
		ViewPopupCreatePrivateTable = 27,
		ViewPopupGameRequests = 28,
		ViewPopupSideShowRequest = 29,
		ViewCommonPopupOutOfChips = 30,
		ViewPopupSale = 31,

		ViewPopupPaymentGateway = 32,
		ViewPopupLeaderboard = 33
	}
}
