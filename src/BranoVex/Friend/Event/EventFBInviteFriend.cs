/*
 * Event carrying an invite count, settable only within this assembly.
 */
using BranoVex.EventDispatcher;
using BranoVex.Data;
using UnityEngine;

namespace BranoVex.Friend.Event {
	public class EventFBInviteFriend : DispatchedEvent {

		public int CountInviteFriend { get; internal set; }
	}
}
