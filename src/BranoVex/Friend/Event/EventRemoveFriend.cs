/*
 * Broadcast by ServiceFriend after a friend is removed, carrying the removed FriendData.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event {
    public class EventRemoveFriend : DispatchedEvent {
        public readonly FriendData FriendData;

		public EventRemoveFriend(FriendData friendData) {
			this.FriendData = friendData;
		}
	}
}
