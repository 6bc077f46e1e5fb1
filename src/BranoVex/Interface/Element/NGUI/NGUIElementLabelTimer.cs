/*
 * Counts a label down to a finish time. Once per second it rewrites the label with the remaining
 * span, formatted through the given unit and separators. When no time is left it raises
 * OnTimerFinish.
 */
using System;
using System.Collections;
using BranoVex.Util.Extension;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	public sealed class NGUIElementLabelTimer:
		NGUIElementLabel,
		IElementLabelTimer
    {

		public event Action OnTimerFinish;

		private DateTime timeFinish;
		private EnumTimeSpan timeSpan;
		string[] timeSeperators;

		public void StartTimer(DateTime timeFinish, EnumTimeSpan timeSpan, params string[] timeSeperators)
		{
			this.timeSeperators = timeSeperators;
			this.timeFinish = timeFinish;               
			this.timeSpan = timeSpan;
			StartCoroutine ("RunTimer");
		}

		private IEnumerator RunTimer()
		{
			// Measured against the local clock, so timeFinish is read as local time.
			TimeSpan timeRemaining = this.timeFinish.Subtract (DateTime.Now);
			SetText(timeRemaining.ToString(timeSpan, timeSeperators));
			if(timeRemaining.TotalMilliseconds > 0)
			{
				yield return new WaitForSeconds (1);
				StartCoroutine ("RunTimer");
			} else {
				// The finishing pass has already written the zero or negative span before the
				// event fires.
				if(OnTimerFinish != null)
					OnTimerFinish();
			}
		}

		public void StopTimer()
		{
			StopCoroutine ("RunTimer");
		}
    }
}
