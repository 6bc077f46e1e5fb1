/*
 * Broadcast once per new product id, carrying the container that later catalogue updates write
 * into.
 */
using BranoVex.EventDispatcher;
using BranoVex.Data;

namespace BranoVex.InAppPurchase.Event
{
	public class EventNewAppProduct : DispatchedEvent {
	    public DataContainer<AppProduct> AppProduct { get; internal set; }
	}
}
