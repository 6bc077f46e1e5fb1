/*
 * Event carrying a new friend's FriendData, fixed at construction.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event {
	public class EventFriendInvitationAccepted : DispatchedEvent {
		public readonly FriendData NewFriend;

		public EventFriendInvitationAccepted(FriendData newFriend) {
			NewFriend = newFriend;
		}
	}
}
