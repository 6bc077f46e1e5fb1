/*
 * An event carrying the pending game request count; badge text is capped at "9+" for counts above
 * nine.
 */
using BranoVex.EventDispatcher;

namespace TeenPatti.GameRequests
{
	public class GameRequestSettings : DispatchedEvent
	{
		private readonly int count;

		public GameRequestSettings(int count)
		{
			this.count = count;
		}

		public int Count { get { return count; } }
		public bool HasRequests { get { return count > 0; } }
		public string GetIconRequestCount() {
			return count > 9 ? "9+" : count.ToString ();
		}
	}
}
