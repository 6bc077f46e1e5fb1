/*
 * Shows a countdown to a finish time, rewriting the label about once a second with the remaining
 * time formatted by timeSpan and the separators. It raises OnTimerFinish when the time is up,
 * unless StopTimer ended the coroutine first.
 */
using System;
using System.Collections;
using BranoVex.Interface.Element.UGUI;
using BranoVex.Util.Extension;
using UnityEngine;

namespace BranoVex.Interface.Element.UGUI
{
    public class UGUIElementLabelTimer : UGUIElementLabel, IElementLabelTimer
    {
        private DateTime timeFinish;
        private EnumTimeSpan timeSpan;
        private string[] timeSeperators;
        private Coroutine timerCoroutine;
        public event Action OnTimerFinish;

        public void StartTimer(DateTime timeFinish, EnumTimeSpan timeSpan, params string[] timeSeperators)
        {
            this.timeSeperators = timeSeperators;
            this.timeFinish = timeFinish;
            this.timeSpan = timeSpan;
            timerCoroutine = StartCoroutine(RunTimer());
        }
        
        IEnumerator RunTimer()
        {
            // Remaining time is recomputed from DateTime.Now after each wait, so late frames do
            // not add up; a finish time already past skips the loop and raises OnTimerFinish at
            // once.
            var timeRemaining = timeFinish.Subtract(DateTime.Now);
            while (timeRemaining.TotalMilliseconds > 0)
            {
                SetText(timeRemaining.ToString(timeSpan, timeSeperators));
                yield return new WaitForSeconds(1);
                timeRemaining = timeFinish.Subtract(DateTime.Now);
            }
            if (OnTimerFinish != null)
            {
                OnTimerFinish();
            }
        }

        public void StopTimer()
        {
            if (timerCoroutine != null)
            {
                StopCoroutine(timerCoroutine);
                timerCoroutine = null;
            }
        }
    }
}
