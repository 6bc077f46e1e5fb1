/*
 * Carries one converted friend-list packet; ResetData, taken from the packet's firstPacket flag,
 * tells ServiceFriend to clear its list before merging.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event {
	public class EventReceivedFriendListPacket : DispatchedEvent {
        public readonly FriendData[] FriendsList;
		public readonly bool ResetData;

		public EventReceivedFriendListPacket(FriendData[] friendsList, bool resetData) {
			FriendsList = friendsList;
            ResetData = resetData;
		}
	}
}
