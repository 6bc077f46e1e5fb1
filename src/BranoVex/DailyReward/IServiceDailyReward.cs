/*
 * Exposes the next reward collection time as a DataContainer<DateTime> and collects the reward.
 */
using System;
using CmnTools.Suice;
using BranoVex.Data;

namespace BranoVex.DailyReward
{
    [ImplementedBy(typeof(ServiceDailyReward))]
    public interface IServiceDailyReward
    {
        DataContainer<DateTime> NextTreasureCollectTime { get; }

        void CollectTreasureReward();
    }
}
