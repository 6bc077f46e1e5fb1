using System;

namespace BranoVex.DailyReward
{
    /*
     * Server -> Client; zeigt an, wann die nächste Treasure eingesammelt werden kann.
     */
    public class EventReceivedNextTreasureTimePacket : EventDispatcher.DispatchedEvent
    {
        /// <summary>
        /// ServiceDailyReward copies this value into NextTreasureCollectTime.
        /// </summary>
        public readonly DateTime NextTreasureTime;

        public EventReceivedNextTreasureTimePacket(DateTime nextTreasureTime) {
            NextTreasureTime = nextTreasureTime;
        }
    }
}
