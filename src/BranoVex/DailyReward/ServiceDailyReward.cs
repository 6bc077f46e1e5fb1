/*
 * Turns the server's daily reward packet into a calendar of reward tiers and shows it. On
 * SM_DAILY_REWARD it groups the per-day bonus configs into tiers and picks the tier the player's
 * login streak reaches next. It then broadcasts the result as EventReceivedDailyRewardInfo and
 * opens the common daily reward popup. Separately, it keeps the next treasure collection time in a
 * DataContainer, which EventReceivedNextTreasureTimePacket events update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.DailyReward;
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace BranoVex.DailyReward
{
    [Singleton]
    public class ServiceDailyReward : IServiceDailyReward
    {
        /// <summary>
        /// Serves as the initial capacity of the tier list and as the limit in the overflow check
        /// that logs an error and stops building tiers.
        /// </summary>
        private const int MAX_CALENDAR_DAYS = 6;
        private readonly EventDispatcher.GlobalEventDispatcher eventDispatcher;
        private readonly Network.Connection connection;
        /// <summary>
        /// Starts at the local time when the service is constructed and keeps that value until the
        /// server sends a treasure time.
        /// </summary>
        private readonly DataContainer<DateTime> nextTreasureCollectTime = new DataContainer<DateTime>(DateTime.Now);
        private IGuiService guiService;

        [Inject]
        public ServiceDailyReward(EventDispatcher.GlobalEventDispatcher eventDispatcher, Network.Connection connection, IGuiService guiService) {
            this.eventDispatcher = eventDispatcher;
            this.connection = connection;
            this.guiService = guiService;
        }

        public DataContainer<DateTime> NextTreasureCollectTime => nextTreasureCollectTime;

        /// <summary>
        /// Groups days that share a bonus into tiers. A tier starts wherever a valid day's bonus
        /// differs from the current one and ends at the last config with that bonus. For example,
        /// days 1-5 with bonuses 100,100,200,200,200 give tiers (0, 1-2, 100) and (1, 3-5, 200).
        /// Day-0 entries are skipped, and a leading bonus of 0 starts no tier.
        /// </summary>
        private CalendarDayReward[] CreateCalendarDayRewards(DayConfigPacketData[] dayConfigs) {
            List<CalendarDayReward> rewardTiers = new List<CalendarDayReward>(MAX_CALENDAR_DAYS);
            int currentBonusAmount = 0;
            int tierCount = 0;
            // calculate reward tiers
            foreach (var dailyRewardConfig in dayConfigs) {
                // ignore day invalid configs
                if (dailyRewardConfig.day == 0)
                    continue;
                // if the next day has a new reward -> create a new tier
                if (dailyRewardConfig.bonus != currentBonusAmount) {
                    rewardTiers.Add(new CalendarDayReward(
                        tierCount, dailyRewardConfig.day, dayConfigs.Last(data => data.bonus == dailyRewardConfig.bonus).day, dailyRewardConfig.bonus));
                    // keep track of active reward
                    currentBonusAmount = dailyRewardConfig.bonus;
                    if (tierCount++ == MAX_CALENDAR_DAYS) {
                        Debug.LogError("Too many Calendar FirstDay Reward Tiers. Max " + MAX_CALENDAR_DAYS + " calendar days are configurable.");
                        break;
                    }
                }
            }

            return rewardTiers.ToArray();
        }

        /// <summary>
        /// Returns the first tier whose FirstDay lies after the streak. With tiers starting on days
        /// 1, 3 and 6, a streak of 4 gives the day-6 tier. A streak past every FirstDay falls back
        /// to the first tier, and an empty array throws at the index read.
        /// </summary>
        private CalendarDayReward GetNextRewardTier(int consecutiveLoginDayCount, CalendarDayReward[] calendarDayRewards) {
            CalendarDayReward nextRewardTier = calendarDayRewards[0];
            foreach (var calendarDayReward in calendarDayRewards) {
                if (consecutiveLoginDayCount < calendarDayReward.FirstDay) {
                    nextRewardTier = calendarDayReward;
                    break;
                }
            }
            return nextRewardTier;
        }


        [Network.Packets.PacketListener]
        void OnReceiveDailyReward(SM_DAILY_REWARD dailyRewardPacket) {
            // create calendar day reward struct
            CalendarDayReward[] calendarDayRewards = CreateCalendarDayRewards(dailyRewardPacket.config.daysBonus);
            CalendarDayReward nextReward = GetNextRewardTier(dailyRewardPacket.consecutiveLoginDays, calendarDayRewards);
            // open common popup daily reward
            eventDispatcher.BroadcastEvent(new BranoVex.DailyReward.Event.EventReceivedDailyRewardInfo(new Event.DailyRewardInfo(
                                                                                                                dailyRewardPacket.rewardChipsAmount, dailyRewardPacket.consecutiveLoginDays, nextReward, calendarDayRewards)));
            // Opens the popup only after the info event has been broadcast.
            guiService.OpenPopup<ControllerCommonPopupDailyReward>();
        }

        #region TreasureCollectTimeChange

        #region Server -> Client

        [EventDispatcher.EventListener]
        void OnReceivedNextTreasureTime(EventReceivedNextTreasureTimePacket evt) {
            // Replaces the construction-time default with the time sent by the server.
            NextTreasureCollectTime.Data = evt.NextTreasureTime;
        }

        #endregion Server -> Client

        #endregion TreasureCollectTimeChange

        //Interface
        public void CollectTreasureReward() {
        }
    }
}
