/*
 * Sets a tween's callbacks, looping, lifetime, delay and easing. These methods return
 * ITweenOptions, so within this interface only CreateChildTween leads back to ITweenActions.
 */
using System;

namespace BranoVex.Animation.Tween
{
    public interface ITweenOptions : ITween
    {
        ITweenOptions AddCompletionHandlerAction(Action action);
        ITweenOptions SetActionOnStart(Action action);
        ITweenOptions SetLoopCount(int count);
        ITweenOptions SetDestroyOnComplete();
        ITweenOptions SetDisableOnComplete();
        ITweenOptions SetEnableOnStart();
        ITweenOptions SetStartDelay(float startDelaySeconds);
        ITweenOptions SetLoopPingLong();
        ITweenOptions SetEaseType(LeanTweenType easeType);
        ITweenActions CreateChildTween(float tweenTimeSeconds);
    }
}
