/*
 * Singleton that receives the global event dispatcher through constructor injection and stores it.
 * No member shown here uses that dispatcher.
 */
using CmnTools.Suice;
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;

namespace BranoVex.DailyReward
{
    [Singleton]
    public class CommonPacketDailyReward
    {
        private readonly EventDispatcher.GlobalEventDispatcher eventDispatcher;

        [Inject]
        public CommonPacketDailyReward(EventDispatcher.GlobalEventDispatcher eventDispatcher) {
            this.eventDispatcher = eventDispatcher;
        }
    }
}
