/*
 * Broadcast event carrying the FriendId of a known friend, taken from a friend-to-join packet.
 */
using BranoVex.EventDispatcher;

namespace TeenPatti.Friend.Event
{
	public class EventFriendToJoinDataReceived : DispatchedEvent
	{
		public long FriendId;

		public EventFriendToJoinDataReceived()
		{
		}
	}
}
