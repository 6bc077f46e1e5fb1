/*
 * Carries a friend's id with online and at-table flags; ServiceFriend writes them into that
 * friend's DataContainers and ignores unknown ids.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event {
	public class EventReceivedFriendStatusPacket : DispatchedEvent {
		public readonly long FriendId;
		public readonly bool IsOnline;
		public readonly bool IsAtTable;

		public EventReceivedFriendStatusPacket(long friendId, bool isOnline, bool isAtTable) {
            FriendId = friendId;
            IsOnline = isOnline;
            IsAtTable = isAtTable;
		}
	}
}
