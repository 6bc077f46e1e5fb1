/*
 * Pairs a friend record with a selection flag that starts false; ServiceInviteFriend listens to
 * the flag's update event to track whether any friend is selected.
 */
using BranoVex.Data;
using BranoVex.Friend;

namespace BranoVex.InviteFriend
{
    public class InviteFriendData
    {
        public IFriendData FriendData { get; private set; }
        private DataContainer<bool> isSelected = new DataContainer<bool>(false);

        public InviteFriendData(IFriendData data)
        {
            this.FriendData = data;
        }

        public DataContainer<bool> IsSelected
        {
            get { return isSelected; }
        }
    }
}
