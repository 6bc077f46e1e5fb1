/*
 * Marker event with no payload for a received purchase configuration.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.InAppPurchase.Event
{
	public class EventReceivedPurchaseConfigsPacket : DispatchedEvent {
		
	}
}
