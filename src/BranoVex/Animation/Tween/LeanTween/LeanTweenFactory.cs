/*
 * Creates one LeanTweenObject per requested tween, passing the target, duration and optional
 * parent through unchanged.
 */
using UnityEngine;

namespace BranoVex.Animation.Tween.LeanTween
{
    public class LeanTweenFactory : ITweenFactory
    {
        public ITweenActions CreateTween(GameObject objectToTween, float tweenTimeSeconds, TweenObject parent = null)
        {
            return new LeanTweenObject(objectToTween, tweenTimeSeconds, parent);
        }
    }
}
