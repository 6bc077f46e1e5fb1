/*
 * Animates a label from one number to another by stepping a float value on a coroutine, writing
 * each step through Balancify and the exact final number at the end. Starting a new count first
 * snaps the label to the previous target and fires any pending completion callback. It then stores
 * the new callback to run when the new animation ends.
 */
using System;
using System.Collections;
using BranoVex.Interface.Element.UGUI;
using BranoVex.Util.Extension;
using UnityEngine;

namespace BranoVex.Interface.Element.UGUI
{
    public class UGUIElementLabelCounter : UGUIElementLabel, IElementLabelCounter
    {
        private float currentValue;
        private float animationDuration;
        private long updatedValue;
        private float timeInterval;
        private float valueInterval;
        private float timeStep;
        private Action activeAnimationCompleteCallback;
        private Coroutine activeCountingCoroutine;

        public void UpdateCounter(long oldValue, long newValue, float animTime, float stepInterval,
            Action onComplete)
        {
            StopCounter();
            currentValue = oldValue;
            updatedValue = newValue;
            animationDuration = animTime;
            timeStep = stepInterval;

            CleanupActiveAnimation();
            StartLabelCountingAnimation(onComplete);
        }

        private void StartLabelCountingAnimation(Action onComplete)
        {
            activeAnimationCompleteCallback = onComplete;
            activeCountingCoroutine = StartCoroutine(AnimateLabelValue());
        }

        private void CleanupActiveAnimation()
        {
            if (activeAnimationCompleteCallback != null)
            {
                var callback = activeAnimationCompleteCallback;
                activeAnimationCompleteCallback = null;
                callback();
                StopCoroutine(AnimateLabelValue());
            }
        }

        /// <summary>
        /// Jumps the label straight to the target; the pending completion callback is not run here
        /// but by the next cleanup.
        /// </summary>
        public void StopCounter()
        {
            if (activeCountingCoroutine != null)
                StopCoroutine(activeCountingCoroutine);
            currentValue = updatedValue;
            Component.text = updatedValue.ToString();
        }

        /// <summary>
        /// Example: from 0 to 100 over 1 s with 0.1 s steps, timeInterval is 10 and each step adds
        /// 10; the last line writes exactly 100 whatever float drift the steps built up.
        /// elapsedTime grows only by timeStep, so the loop ends only for a positive step.
        /// </summary>
        private IEnumerator AnimateLabelValue()
        {
            Component.text = ((long)currentValue).ToString();
            timeInterval = animationDuration / timeStep;
            valueInterval = (updatedValue - currentValue) / timeInterval;
            float elapsedTime = 0;
            while (elapsedTime < animationDuration)
            {
                currentValue += valueInterval;
                Component.text = ((long)currentValue).Balancify();
                yield return new WaitForSeconds(timeStep);
                elapsedTime += timeStep;
            }
            Component.text = updatedValue.ToString();
            CleanupActiveAnimation();
        }
    }
}
