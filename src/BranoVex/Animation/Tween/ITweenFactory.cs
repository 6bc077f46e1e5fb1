/*
 * Creates a tween for a GameObject over a duration in seconds, with an optional parent
 * TweenObject.
 */
using UnityEngine;

namespace BranoVex.Animation.Tween
{
    public interface ITweenFactory
    {
        ITweenActions CreateTween(GameObject objectToTween, float tweenTimeSeconds, TweenObject parent = null);
    }
}
