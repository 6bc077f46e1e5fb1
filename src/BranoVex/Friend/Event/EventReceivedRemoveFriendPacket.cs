/*
 * Carries the id of a friend to drop; ServiceFriend ignores ids it does not hold.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event {
	public class EventReceivedRemoveFriendPacket : DispatchedEvent {
		public readonly long FriendId;

		public EventReceivedRemoveFriendPacket(long friendId) {
			FriendId = friendId;
		}
	}
}
