/*
 * Element identifiers of the play-with-friend popup, which holds two lists, invite friend and play
 * with friend, each with its own dynamic item, scroll, button and mapped label, plus a tab
 * element.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupPlayWithFriend {
		ElementButtonCallToTable,
		ElementButtonCancel,
		ElementButtonInviteFriend,
		ElementButtonPlayWithFriend,
		ElementButtonSearch,
		/// <summary>
		/// Select-all checkbox, shown with a tick sprite and the select-all mapped label.
		/// </summary>
		ElementCheckboxSelectAll,
		ElementButtonTint,
		ElementDynamicInviteFriend,
		ElementDynamicPlayWithFriend,
		ElementInputSearch,
		ElementScrollInviteFriend,
		ElementScrollPlayWithFriend,
		ElementSpriteTick,
		ElementSpriteToolbar,
		ElementTabPlayWithFriend,
		MappedLabelCallToTable,
		MappedLabelInviteFriends,
		MappedLabelPlayWithFriends,
		MappedLabelSelectAll,
	}
}
