/*
 * Links tweens into a tree through the constructor's parent and starts the whole tree as one unit.
 * Start on any node climbs to the root, which starts itself and then every descendant depth-first,
 * collecting each handle in one list. One handle is returned as is; several are wrapped so callers
 * pause, resume, destroy and query them together.
 */
using System.Collections.Generic;
using System.Linq;

namespace BranoVex.Animation.Tween
{
    /// <summary>
    /// A tween in a chain. Starting any tween of a chain starts all of them from the root; they
    /// run side by side, each after its own start delay.
    /// </summary>
    public abstract class TweenObject : ITween
    {
        private readonly TweenObject parent;
        private readonly List<TweenObject> children = new List<TweenObject>();

        protected TweenObject(TweenObject parent)
        {
            this.parent = parent;
            if (parent != null)
            {
                // Children keep construction order, the order StartChain starts them.
                parent.children.Add(this);
            }
        }

        public IActiveTween Start()
        {
            if (parent != null)
            {
                return parent.Start();
            }
            List<IActiveTween> started = new List<IActiveTween>();
            StartChain(started);
            // A with children B and C, B with child D: started holds A, B, D, C, and the four
            // handles come back wrapped.
            return started.Count == 1 ? started[0] : new ActiveTweens(started);
        }

        private void StartChain(List<IActiveTween> started)
        {
            started.Add(StartTween());
            foreach (TweenObject child in children)
            {
                child.StartChain(started);
            }
        }

        /// <summary>
        /// Starts this tween alone.
        /// </summary>
        protected abstract IActiveTween StartTween();

        private class ActiveTweens : IActiveTween
        {
            private readonly List<IActiveTween> tweens;

            public ActiveTweens(List<IActiveTween> tweens)
            {
                this.tweens = tweens;
            }

            public bool IsFinished
            {
                // Finished only when every tween is; paused as soon as any one is.
                get { return tweens.All(tween => tween.IsFinished); }
            }

            public bool IsPaused
            {
                get { return tweens.Any(tween => tween.IsPaused); }
            }

            public void Pause()
            {
                tweens.ForEach(tween => tween.Pause());
            }

            public void Resume()
            {
                tweens.ForEach(tween => tween.Resume());
            }

            public void Destroy()
            {
                tweens.ForEach(tween => tween.Destroy());
            }
        }
    }
}
