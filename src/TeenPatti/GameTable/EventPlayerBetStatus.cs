/*
 * Event carrying a seat number and an on/off bet status flag for broadcast.
 */
using BranoVex.EventDispatcher;

namespace TeenPatti.GameTable
{
	public class EventPlayerBetStatus : DispatchedEvent
	{
		public EventPlayerBetStatus ()
		{
		}

		public bool Status { get; set; }

		public int SeatNumber { get; set; }
	}
}
