/*
 * Singleton holding the injected global event dispatcher for game-state packets; its class body
 * declares no packet handlers, so nothing is forwarded from here.
 */
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.Network.Packets;
using BranoVex.GameState.Event;
using TeenPatti.Network.Packets;

namespace BranoVex.GameState {
	[Singleton]
	public class CommonPacketGameState {
        private readonly GlobalEventDispatcher eventDispatcher;

        [Inject]
        public CommonPacketGameState(GlobalEventDispatcher eventDispatcher){
            this.eventDispatcher = eventDispatcher;
		}
	}
}
