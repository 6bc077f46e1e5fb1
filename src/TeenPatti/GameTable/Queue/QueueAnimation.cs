/*
 * Plays tweens one at a time. Execute starts a tween and keeps its running handle. IsFinished
 * drops that handle once it reports finished, and returns true only while no tween is running.
 * Clear empties the queue and destroys any running tween.
 */
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using TeenPatti.GameTable.Interface;

namespace TeenPatti.GameTable.Queue {
    [Singleton]
    public class QueueAnimation : BaseQueue<ITween>, IQueueAnimation {
        private IActiveTween activeTween;
        private IActiveTween emptyTween;

        [Inject]
        public QueueAnimation() {
            // emptyTween stays null, so every comparison against it is a null check on
            // activeTween.
            emptyTween = null;
            activeTween = emptyTween;
        }

        protected override bool IsFinished(ITween item) {
            if (activeTween != emptyTween && activeTween.IsFinished) {
                activeTween = emptyTween;
            }
            return activeTween == emptyTween;
        }

        protected override void Execute(ITween item) {
            activeTween = item.Start();
        }

        public void Clear() {
            base.Clear();
            if (activeTween != emptyTween) {
                activeTween.Destroy();
            }
            activeTween = emptyTween;
        }

        void IQueueAnimation.Add(ITween tween) {
            Add(tween);
        }

        bool IQueueAnimation.IsEmpty() {
            return IsEmpty();
        }
    }
}
