/*
 * Builds one tween as a list of recorded LeanTween calls plus shared options, set through the
 * fluent ITweenActions and ITweenOptions methods. Action methods only store closures; nothing
 * reaches LeanTween until StartTween runs them. StartTween then applies delay, ease and looping to
 * each resulting LTDescr and attaches the start and completion handlers to the first one.
 * CreateChildTween makes another object on the same GameObject with this one as parent. The
 * ActiveLeanTween handle that StartTween returns pauses, resumes, cancels and queries all of those
 * LTDescr together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BranoVex.Animation.Tween.LeanTween
{
    /// <summary>
    /// Collects the actions and options of one tween; Start makes a LeanTween tween per action, all
    /// with the same time, delay, ease and loops. The start and completion handlers run once for
    /// the whole tween.
    /// </summary>
    public class LeanTweenObject : TweenObject, ITweenActions
    {
        private readonly GameObject gameObject;
        private readonly float time;
        /// <summary>
        /// These are deferred LeanTween calls, one per action, run in the order added when the
        /// tween starts.
        /// </summary>
        private readonly List<Func<LTDescr>> actions = new List<Func<LTDescr>>();
        /// <summary>
        /// Completion handlers accumulate and run in the order they were added.
        /// </summary>
        private readonly List<Action> onComplete = new List<Action>();
        private Action onStart;
        private bool overrideActiveTweens;
        private bool pingPong;
        /// <summary>
        /// A value of 0 means no loop count is set on the LeanTween side.
        /// </summary>
        private int loopCount;
        private bool destroyOnComplete;
        private bool disableOnComplete;
        private bool enableOnStart;
        private float delay;
        /// <summary>
        /// The ease stays linear unless SetEaseType changes it, and it is applied to every action.
        /// </summary>
        private LeanTweenType ease = LeanTweenType.linear;

        public LeanTweenObject(GameObject gameObject, float time, TweenObject parent) : base(parent)
        {
            this.gameObject = gameObject;
            // This one duration is shared by every action of this tween; child tweens get their
            // own.
            this.time = time;
        }

        private ITweenActions Add(Func<LTDescr> action)
        {
            actions.Add(action);
            return this;
        }

        public ITweenActions OverrideActiveTweens()
        {
            overrideActiveTweens = true;
            return this;
        }

        public ITweenActions TweenToGlobalTransform(Transform targetTransform)
        {
            // The target's position is read when the tween starts, not when this action is added,
            // so moving the target in between changes the destination.
            return Add(() => global::LeanTween.move(gameObject, targetTransform.position, time));
        }

        public ITweenActions TweenToLocalTransform(Transform transformToTween)
        {
            // The given transform's local position, read at start, becomes this object's target
            // local position.
            return Add(() => global::LeanTween.moveLocal(gameObject, transformToTween.localPosition, time));
        }

        public ITweenActions TweenLocalX(float xPos)
        {
            return Add(() => global::LeanTween.moveLocalX(gameObject, xPos, time));
        }

        public ITweenActions TweenLocalY(float yPos)
        {
            return Add(() => global::LeanTween.moveLocalY(gameObject, yPos, time));
        }

        public ITweenActions TweenLocalZ(float zPos)
        {
            return Add(() => global::LeanTween.moveLocalZ(gameObject, zPos, time));
        }

        public ITweenActions TweenRotateX(float xPos)
        {
            return Add(() => global::LeanTween.rotateX(gameObject, xPos, time));
        }

        public ITweenActions TweenRotateY(float yPos)
        {
            return Add(() => global::LeanTween.rotateY(gameObject, yPos, time));
        }

        public ITweenActions TweenRotateZ(float zPos)
        {
            return Add(() => global::LeanTween.rotateZ(gameObject, zPos, time));
        }

        public ITweenActions TweenLocalRotation(Vector3 rotation)
        {
            return Add(() => global::LeanTween.rotateLocal(gameObject, rotation, time));
        }

        public ITweenActions TweenRotateAround(Vector3 axis, float rotation)
        {
            return Add(() => global::LeanTween.rotateAround(gameObject, axis, rotation, time));
        }

        public ITweenActions TweenRotateAroundLocal(Vector3 axis, float rotation)
        {
            return Add(() => global::LeanTween.rotateAroundLocal(gameObject, axis, rotation, time));
        }

        public ITweenActions TweenLocalPosition(Vector3 position)
        {
            return Add(() => global::LeanTween.moveLocal(gameObject, position, time));
        }

        public ITweenActions TweenX(float xPos)
        {
            return Add(() => global::LeanTween.moveX(gameObject, xPos, time));
        }

        public ITweenActions TweenY(float yPos)
        {
            return Add(() => global::LeanTween.moveY(gameObject, yPos, time));
        }

        public ITweenActions TweenZ(float zPos)
        {
            return Add(() => global::LeanTween.moveZ(gameObject, zPos, time));
        }

        public ITweenActions Tween(Vector3 position)
        {
            return Add(() => global::LeanTween.move(gameObject, position, time));
        }

        public ITweenActions TweenScale(Vector3 targetScale)
        {
            return Add(() => global::LeanTween.scale(gameObject, targetScale, time));
        }

        /// <summary>
        /// Scales x and y; z keeps its value.
        /// </summary>
        public ITweenActions TweenScale(Vector2 targetScale)
        {
            // This adds two separate LeanTween actions, one per axis, both using the tween's time.
            TweenScaleX(targetScale.x);
            return TweenScaleY(targetScale.y);
        }

        public ITweenActions TweenScaleX(float scaleX)
        {
            return Add(() => global::LeanTween.scaleX(gameObject, scaleX, time));
        }

        public ITweenActions TweenScaleY(float scaleY)
        {
            return Add(() => global::LeanTween.scaleY(gameObject, scaleY, time));
        }

        public ITweenActions TweenColor(Color32 originalColor, Color32 targetColor, Action<Color> callOnUpdate)
        {
            // callOnUpdate receives each interpolated colour; nothing on the GameObject changes
            // unless the callback changes it.
            return Add(() => global::LeanTween.value(gameObject, callOnUpdate, originalColor, targetColor, time));
        }

        public ITweenActions TweenValue(float startValue, float endValue, Action<float> updateValueCallback)
        {
            return Add(() => global::LeanTween.value(gameObject, updateValueCallback, startValue, endValue, time));
        }

        public ITweenOptions AddCompletionHandlerAction(Action action)
        {
            onComplete.Add(action);
            return this;
        }

        public ITweenOptions SetActionOnStart(Action action)
        {
            // Only one start handler is kept; a later call replaces the earlier one.
            onStart = action;
            return this;
        }

        public ITweenOptions SetLoopCount(int count)
        {
            // The count is stored as given; 0 leaves looping unset when the tween starts.
            loopCount = count;
            return this;
        }

        public ITweenOptions SetDestroyOnComplete()
        {
            destroyOnComplete = true;
            return this;
        }

        public ITweenOptions SetDisableOnComplete()
        {
            disableOnComplete = true;
            return this;
        }

        public ITweenOptions SetEnableOnStart()
        {
            enableOnStart = true;
            return this;
        }

        public ITweenOptions SetStartDelay(float startDelaySeconds)
        {
            delay = startDelaySeconds;
            return this;
        }

        public ITweenOptions SetLoopPingLong()
        {
            // Ping-pong looping is applied to each action at start, and it doubles the loop count
            // there.
            pingPong = true;
            return this;
        }

        public ITweenOptions SetEaseType(LeanTweenType easeType)
        {
            ease = easeType;
            return this;
        }

        public ITweenActions CreateChildTween(float tweenTimeSeconds)
        {
            // The child uses the same GameObject with its own duration, and this object is passed
            // as parent to the base TweenObject.
            return new LeanTweenObject(gameObject, tweenTimeSeconds, this);
        }

        /// <summary>
        /// A tween without actions still waits its delay and time before completing.
        /// </summary>
        protected override IActiveTween StartTween()
        {
            if (overrideActiveTweens)
            {
                // This cancels every LeanTween tween on the GameObject, including tweens started
                // by other objects, before the new ones begin.
                global::LeanTween.cancel(gameObject);
            }
            // With no actions, a value tween from 0 to 1 with an empty update is used, so there is
            // always a first LTDescr to carry the handlers.
            List<Func<LTDescr>> toStart = actions.Count > 0 ? actions : new List<Func<LTDescr>> { () => global::LeanTween.value(gameObject, value => { }, 0f, 1f, time) };
            // Each stored call runs here and creates its LeanTween tween, which then gets the
            // shared delay and ease.
            LTDescr[] started = toStart.Select(action => action().setDelay(delay).setEase(ease)).ToArray();
            foreach (LTDescr descr in started)
            {
                if (pingPong)
                {
                    descr.setLoopPingPong();
                }
                // For example, loopCount 3 with ping-pong sets 6 loops; without ping-pong it sets
                // 3.
                if (loopCount != 0)
                {
                    // A ping-pong loop is there and back again, two plays of the stand-in.
                    descr.setLoopCount(pingPong ? loopCount * 2 : loopCount);
                }
            }
            // The handlers go on the first LTDescr only, so they run once for the whole tween
            // rather than once per action.
            started[0].setOnStart(OnStart).setOnComplete(OnComplete);
            return new ActiveLeanTween(started);
        }

        private void OnStart()
        {
            if (enableOnStart)
            {
                // The object is activated as the tween begins, so an object hidden until then
                // appears when it starts to move.
                gameObject.SetActive(true);
            }
            if (onStart != null)
            {
                onStart();
            }
        }

        private void OnComplete()
        {
            // The order is disable, then the handlers in the order added, then destroy, so the
            // handlers still see the GameObject before Unity destroys it.
            if (disableOnComplete)
            {
                gameObject.SetActive(false);
            }
            onComplete.ForEach(action => action());
            if (destroyOnComplete)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }

        private class ActiveLeanTween : IActiveTween
        {
            private readonly LTDescr[] tweens;

            public ActiveLeanTween(LTDescr[] tweens)
            {
                this.tweens = tweens;
            }

            public bool IsFinished
            {
                // The tween counts as finished once LeanTween reports none of the ids as tweening,
                // which also holds after Destroy has cancelled them.
                get { return !tweens.Any(tween => global::LeanTween.isTweening(tween.id)); }
            }

            public bool IsPaused
            {
                // The tween counts as paused when any single tween is paused, not only when all of
                // them are.
                get { return tweens.Any(tween => tween.isPaused); }
            }

            public void Pause()
            {
                foreach (LTDescr tween in tweens) tween.pause();
            }

            public void Resume()
            {
                foreach (LTDescr tween in tweens) tween.resume();
            }

            public void Destroy()
            {
                // Cancelling by id stops each tween without running OnComplete, so disable,
                // destroy and the completion handlers are all skipped.
                foreach (LTDescr tween in tweens) global::LeanTween.cancel(tween.id);
            }
        }
    }
}
