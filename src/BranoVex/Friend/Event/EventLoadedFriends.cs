/*
 * Broadcast by ServiceFriend.Initialize with a copy of the friends stored at that time.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event {
	public class EventLoadedFriends : DispatchedEvent {
		public readonly FriendData[] Friends;

		public EventLoadedFriends(FriendData[] friends) {
			Friends = friends;
		}
	}
}
