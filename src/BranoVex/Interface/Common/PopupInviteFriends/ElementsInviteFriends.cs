/*
 * Names the invite-friends popup elements: tabs for three friend lists, the search input, invite
 * buttons, the scroll list, and groups shown when a social network is linked or missing.
 */
namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public enum ElementsInviteFriends
    {
        ButtonTint, ButtonClose, ButtonInviteAll, ButtonInviteTable, ButtonSelectInvite,
        TabInviteFBFriends, TabInviteWAFriends, TabPlayWithFriends, InputLabelSearch,
        Background, BackgroundInvite, BackgroundSearch, SubViewScrollList, EmptySocialNetwork,
        HasSocialNetwork, SocialFacebook, SocialWhatsapp, ButtonFacebook, ButtonWhatsapp,
        ButtonFacebookInviteFriends, FacebookInviteFriends
    }
}
