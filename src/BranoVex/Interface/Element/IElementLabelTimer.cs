/*
 * Label that counts down to a finish time, formatted with an EnumTimeSpan and separators, and
 * raises an event when done.
 */
using System;
using BranoVex.Util.Extension;


namespace BranoVex.Interface.Element {

    public interface IElementLabelTimer : IElementLabel {
        event Action OnTimerFinish;
        void StartTimer(DateTime timeFinish, EnumTimeSpan timeFormat, params string[] timeSeperators);
        void StopTimer();
    }
}
