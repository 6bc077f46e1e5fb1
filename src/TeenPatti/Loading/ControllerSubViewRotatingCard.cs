/*
 * Animates one loading-screen card. SetupConfiguration sets a start delay in milliseconds and a
 * target z angle. StartAnimation resets the card to its start pose and runs a one-second linear
 * 360° tween around Vector3.back. A coroutine watches the rotation and pauses the tween once, for
 * half a second, when it nears the target angle. StopAnimation cancels the tween and puts the card
 * back.
 */
using System;
using System.Collections;
using BranoVex.Animation.Tween;
using BranoVex.Interface;
using BranoVex.Util.TaskManager;
using Teenpatti.Interface.Views;
using UnityEngine;

namespace TeenPatti.Loading
{
    public class ControllerSubViewRotatingCard : GuiMappedSubviewController, IControllerSubViewRotatingCard
    {
        private const float ANIM_PAUSE_DURATION = 0.5f;
        /// <summary>
        /// Allowed gap between the card's z rotation and directionZ: with directionZ 180, any z
        /// from 173 to 187 triggers the pause.
        /// </summary>
        private const float DEG_TOLERANCE = 7f;

        private IGuiElement Card;
        private IGuiElement start;
        private IGuiElement middle;
        private IActiveTween rotationTween;
        /// <summary>
        /// Milliseconds, converted to seconds when the tween starts.
        /// </summary>
        private float initialDelay;
        private int directionZ;
        private readonly IUnityTaskManager taskManager;

        public ControllerSubViewRotatingCard(IGuiService guiService, IUnityTaskManager taskManager) : base(guiService)
        {
            this.taskManager = taskManager;
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            Card = View.GetElement<IGuiElement>(ElementsRotatingCard.ParentCard);
            start = View.GetElement(ElementsRotatingCard.CardInitialPosition);
            middle = View.GetElement(ElementsRotatingCard.CardRestingPosition);
        }

        public void SetupConfiguration(float delay, int dir)
        {
            initialDelay = delay;
            directionZ = dir;
        }

        public void Reset()
        {
            // Copies both the local position and the local rotation of the start marker, so each
            // run begins from the same pose.
            Card.Transform.localPosition = start.GetLocalPosition();
            Card.Transform.localRotation = start.Transform.localRotation;
        }

        public void StartAnimation(Action onComplete = null)
        {
            Reset();
            // Without the pause the run lasts one second plus the delay; the pause adds 0.5 s.
            rotationTween = Card.Tween(1f)
                .TweenRotateAround(
                    Vector3.back,
                    360f)
                .SetStartDelay(initialDelay / 1000)
                .SetEaseType(LeanTweenType.linear)
                .AddCompletionHandlerAction(() =>
                {
                    if(onComplete != null)
                    {
                        onComplete();
                    }
                })
                .Start();

            // The watcher starts at once, alongside the tween and during its start delay.
            taskManager.StartCoroutine(PauseAnimation());
        }

        IEnumerator PauseAnimation()
        {
            // The loop ends when the tween finishes or is cleared by StopAnimation.
            while (rotationTween != null && !rotationTween.IsFinished)
            {
                yield return new WaitForEndOfFrame();

                // Checked once per frame at end of frame, using the z component that
                // GetLocalRotation returns.
                if (Mathf.Abs(Card.GetLocalRotation().z - directionZ) <= DEG_TOLERANCE)
                {
                    if (!rotationTween.IsPaused)
                    {
                        rotationTween.Pause();
                    }

                    yield return new WaitForSeconds(ANIM_PAUSE_DURATION);

                    // Resumes only if the tween is still alive and paused after the wait; after
                    // StopAnimation the field is null and nothing is resumed.
                    if(rotationTween != null && !rotationTween.IsFinished && rotationTween.IsPaused)
                    {
                        rotationTween.Resume();
                    }

                    // Leaving the loop means the card pauses at most once per StartAnimation call.
                    break;
                }
            }
        }

        public void StopAnimation ()
        {
            if (rotationTween != null && !rotationTween.IsFinished)
            {
                // The tween is destroyed only while unfinished, but the card is reset in every
                // case.
                rotationTween.Destroy();
                rotationTween = null;
            }
            Reset();
        }
    }
}
