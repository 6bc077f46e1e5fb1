/*
 * Holds one queued notification: title and message containers, the game state it belongs to,
 * priority, bar style, display time and an optional link. The controller stamps a finish time on
 * it when it is shown and checks that time if a higher-priority item preempts it.
 */
using System;
using BranoVex.Localization;
using BranoVex.Notification;
using BranoVex.State;
using TeenPatti.Network.Packets;
using BranoVex.Data;

namespace BranoVex.Interface.Common.Notification
{
    using GameState = BranoVex.State.GameState;

    public class TaskNotification
    {
        public readonly GameState GameState;
        public readonly NotificationStyle Style;
        public readonly EnumNotificationPriority Priority;

        public readonly ClientActionLinkInfo Link;

        private DateTime finishTime;

        public TaskNotification(DataContainer<ILocalizationText> title, DataContainer<ILocalizationText> message, GameState gameState, EnumNotificationPriority priority, Int64 durationMs = 3000, NotificationStyle style = NotificationStyle.NORMAL, ClientActionLinkInfo link = null)
        {
            this.Link = link;
            this.Style = style;
            this.Priority = priority;
            this.GameState = gameState;
            this.DurationMs = durationMs;
            this.Title = title;
            this.Message = message;
        }

        public DataContainer<ILocalizationText> Message { get; internal set; }
        public DataContainer<ILocalizationText> Title { get; internal set; }
        /// <summary>
        /// In milliseconds; it defaults to 3000. Each showing restarts the timer with this full
        /// value.
        /// </summary>
        public Int64 DurationMs { get; internal set; }

        public event Action OnStartEvent;
        public void StartEventCallback()
        {
            if (OnStartEvent != null) OnStartEvent();
        }
        public void UpdateFinishTime(DateTime finishTime) { this.finishTime = finishTime; }

        /// <summary>
        /// True only once endTime is strictly later than finishTime. Before any UpdateFinishTime
        /// call, finishTime is DateTime.MinValue, so any real time counts as finished.
        /// </summary>
        public Boolean IsShownFullDuration(DateTime endTime) { return endTime.CompareTo(finishTime) > 0; }
    }
}
