/*
 * Singleton holding the injected global event dispatcher for purchase packets; its class body
 * declares no packet handlers, and ServiceIAP handles the purchase and sale packets directly.
 */
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.Network.Packets;
using BranoVex.InAppPurchase.Event;
using TeenPatti.Network.Packets;
using BranoVex.Purchase;

namespace BranoVex.InAppPurchase {
    [Singleton]
    public class CommonPacketIAP {
        private readonly GlobalEventDispatcher eventDispatcher;

        [Inject]
        public CommonPacketIAP(GlobalEventDispatcher eventDispatcher) {
            this.eventDispatcher = eventDispatcher;
        }
    }
}
