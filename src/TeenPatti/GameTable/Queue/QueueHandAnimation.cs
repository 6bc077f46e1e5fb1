/*
 * Plays hand tweens one at a time. Execute starts a tween and stores its handle. IsFinished
 * returns true only when no unfinished tween is stored. Clear empties the queue and destroys any
 * running tween, and each start and clear is logged.
 */
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using UnityEngine;

namespace TeenPatti.GameTable.Queue {
    [Singleton]
    public class QueueHandAnimation : BaseQueue<ITween>, IQueueHandAnimation {
        private IActiveTween activeTween;
        private IActiveTween emptyTween;

        [Inject]
        public QueueHandAnimation() {
            emptyTween = null;
            activeTween = emptyTween;
        }

        /// <summary>
        /// The item argument is ignored and completion depends only on the stored handle, so a
        /// finished tween is released here before the slot is reported free.
        /// </summary>
        protected override bool IsFinished(ITween item) {
            if (activeTween != emptyTween && activeTween.IsFinished) {
                activeTween = emptyTween;
            }
            return activeTween == emptyTween;
        }

        protected override void Execute(ITween item) {
            Debug.Log("#hand executing next hand animation: " + Time.realtimeSinceStartup);
            activeTween = item.Start();
        }

        public void Clear() {
            Debug.Log("#hand clearing hand animation queue");
            base.Clear();
            if (activeTween != emptyTween) {
                activeTween.Destroy();
            }
            activeTween = emptyTween;
        }

        void IQueueHandAnimation.Add(ITween tween) {
            Add(tween);
        }

        bool IQueueHandAnimation.IsEmpty() {
            return IsEmpty();
        }
    }
}
