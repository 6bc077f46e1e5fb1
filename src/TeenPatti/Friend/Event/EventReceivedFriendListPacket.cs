/*
 * Payload-free event, so receivers learn only that it was dispatched.
 */
using BranoVex.EventDispatcher;
using UnityEngine;

namespace TeenPatti.Friend.Event
{
	public class EventReceivedFriendListPacket : DispatchedEvent
	{
		public EventReceivedFriendListPacket()
		{
		}
	}
}
