/*
 * Shows queued table messages one at a time. Execute either skips an already expired message or
 * sets its text, activates its label and parent, and schedules OnComplete on the task manager
 * after the message's duration. OnComplete hides the shown message and resets the shared current
 * slot to the empty marker, which is what IsFinished checks. Clear hides whatever is shown before
 * emptying the queue.
 */
using System;
using BranoVex.Util.TaskManager;
using UnityEngine;
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Localization;

namespace TeenPatti.GameTable.Queue {
    [Singleton]
    public class QueueTableMessage : BaseQueue<TableMessageData>, IQueueTableMessage {
        private const long DisplayDuration = 2000L;
        private IUnityTaskManager taskManager;
        private TableMessageData current;
        /// <summary>
        /// A private instance used as the "nothing showing" marker. TableMessageData does not
        /// override Equals, so the Equals checks against it compare references.
        /// </summary>
        private TableMessageData emptyData;

        [Inject]
        public QueueTableMessage(IUnityTaskManager taskManager) {
            this.taskManager = taskManager;
            emptyData = new TableMessageData();
            current = emptyData;
        }

        public void Clear() {
            OnComplete();
            base.Clear();
            current = emptyData;
        }

        protected override bool IsFinished(TableMessageData item) {
            return current.Equals(emptyData);
        }

        protected override void Execute(TableMessageData item) {
            if (item.Expired()) {
                // An expired message is never displayed.
                OnComplete();
            } else {
                var duration = item.MessageDurationMS;
                // A zero duration falls back to 2000 ms. The value read here may already be
                // shortened by ExpireDelay.
                if (duration == 0L) {
                    duration = DisplayDuration;
                }
                SetupText(item);
                taskManager.AddTask(new Action(OnComplete), duration);
            }
        }

        private void SetupText(TableMessageData item) {
            current = item;
            item.Label.SetGameDataText(item.Text);
            item.Label.SetActive(true);
            item.Parent.SetActive(true);
        }

        private void OnComplete() {
            if (!current.Equals(emptyData)) {
                current.Label.SetActive(false);
                current.Parent.SetActive(false);
                current = emptyData;
            }
        }

        void IQueueTableMessage.Add(TableMessageData item) {
            Add(item);
        }

        bool IQueueTableMessage.IsEmpty() {
            return IsEmpty();
        }
    }

    public class TableMessageData {
        /// <summary>
        /// Captured in seconds since startup when the message is created, and ExpireDelay is
        /// measured from this point.
        /// </summary>
        private readonly float EnqueueTime = Time.realtimeSinceStartup;
        private long messageDurationMs;

        public TableMessageData() {
        }

        public IGuiElement Parent { get; set; }
        public IElementLabel Label { get; set; }
        public ILocalizationText Text { get; set; }

        public long MessageDurationMS {
            get {
                // With an ExpireDelay, the duration is capped so the message ends by its expiry.
                // For example, enqueued at 10 s with ExpireDelay 3000 and duration 2000, a read at
                // 12 s gives endTime 13 and plannedEnd 14, so 1000 ms is returned.
                if (ExpireDelay > 0) {
                    var now = Time.realtimeSinceStartup;
                    var endTime = EnqueueTime + ExpireDelay/1000f;
                    var plannedEnd = now + messageDurationMs/1000f;

                    if (endTime > plannedEnd) {
                        return messageDurationMs;
                    }
                    
                    return (long)((endTime - now)*1000);
                }

                return messageDurationMs;
            }
            set {
                messageDurationMs = value;
            }
        }

        public long ExpireDelay { get; set; }

        public bool Expired() {
            if (ExpireDelay > 0) {
                // Expires only once the current time passes enqueue time plus ExpireDelay
                // converted to seconds; a zero or negative ExpireDelay never expires.
                return (EnqueueTime + ExpireDelay/1000f) < Time.realtimeSinceStartup;
            }

            return false;
        }

        public override string ToString() {
            string textStr = Text == null ? "EMPTY" : Text.Text.ToString();
            string[] paramStr = new string[Text == null ? 0 : Text.TextParams.Length];
            for(int i = 0; i < paramStr.Length; i++) {
                paramStr[i] = Text.TextParams[i].ToString();
            }
            return "msg " + textStr + " [" + string.Join(",", paramStr) + "]";
        }
    }
}
