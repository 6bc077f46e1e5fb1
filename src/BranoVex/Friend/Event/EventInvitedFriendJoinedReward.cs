/*
 * Event carrying a Facebook id, a name and a chip amount, each settable only within this assembly.
 */
using BranoVex.EventDispatcher;
using BranoVex.Data;
using UnityEngine;

namespace BranoVex.Friend.Event {
	public class EventInvitedFriendJoinedReward : DispatchedEvent {
		public long FacebookId { get; internal set; }
		public string Name { get; internal set; }
		public int RewardChips { get; internal set; }
	}
}
