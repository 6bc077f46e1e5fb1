/*
 * Declares the controller for an infinite-scroll sub-view that lists invite-friend entries, filled
 * from game, lobby or Facebook friend data.
 */
using CmnTools.Suice;

using BranoVex.Interface.Scroll;
using BranoVex.Interface.Views;
using BranoVex.InviteFriend;

using TeenPatti.PopupInviteFriends.Interface;


namespace BranoVex.Interface.Common.PopupInviteFriends {

    [ImplementedBy(typeof(ControllerSubViewInfinityInviteFriend))]
    public interface IControllerSubViewInfinityInviteFriend : IGuiSubViewController, IGuiSubViewInfinityScrollController {
        void LoadPlayGame(InviteFriendData[] friendsData);
        void LoadPlayLobby(InviteFriendData[] friendsData);
        /// <summary>
        /// Facebook entries use their own data type, InviteFriendFBDData.
        /// </summary>
        void LoadFacebook(InviteFriendFBDData[] fbFriendsData);
    }
}
