/*
 * Holds a Facebook friend and whether an invitation to them still counts as sent; both are set
 * once in the constructor.
 */
namespace BranoVex.InviteFriend
{
    public class InviteFriendFBDData
    {
        public InviteFriendFBDData(FacebookFriend userInfo, bool isInvited)
        {
            this.UserInfo = userInfo;
            this.IsInvited = isInvited;
        }

        public FacebookFriend UserInfo { get; private set; }
        public bool IsInvited { get; private set; }
    }
}
