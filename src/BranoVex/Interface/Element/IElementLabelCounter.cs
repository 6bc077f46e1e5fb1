/*
 * Label that animates a number from one value to another over a given time, calling back when
 * done.
 */
using System;


namespace BranoVex.Interface.Element {

    public interface IElementLabelCounter : IElementLabel {
        void UpdateCounter(long currentValue, long updatedValue, float animationTime, float timeStep, Action onComplete);
        void StopCounter();
    }
}
