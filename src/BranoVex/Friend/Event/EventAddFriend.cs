/*
 * Event carrying the FriendData of an added friend; the reference is fixed at construction.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event {
    public class EventAddFriend : DispatchedEvent {
        public readonly FriendData FriendData;

        public EventAddFriend(FriendData friendData) {
            this.FriendData = friendData;
        }
    }
}
