/*
 * Event with no payload; receivers learn only that it was raised.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Friend.Event {
	public class EventReceivedNewFriendPacket : DispatchedEvent {
		public EventReceivedNewFriendPacket() {
		}
	}
}
