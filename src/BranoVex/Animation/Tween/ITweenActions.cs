/*
 * Declares the chainable motion, rotation, scale, colour and value tweens a tween can run. Every
 * method returns ITweenActions, so calls chain. Because the interface also extends ITweenOptions,
 * a chain can go on to options such as delay, looping or easing.
 */
using UnityEngine;

namespace BranoVex.Animation.Tween
{
    public interface ITweenActions : ITween, ITweenOptions
    {
        ITweenActions OverrideActiveTweens();
        ITweenActions TweenToGlobalTransform(Transform targetTransform);
        ITweenActions TweenToLocalTransform(Transform transformToTween);
        ITweenActions TweenLocalX(float xPos);
        ITweenActions TweenLocalY(float yPos);
        ITweenActions TweenLocalZ(float zPos);
        ITweenActions TweenRotateX(float xPos);
        ITweenActions TweenRotateY(float yPos);
        ITweenActions TweenRotateZ(float zPos);
        ITweenActions TweenLocalRotation(Vector3 rotation);
        ITweenActions TweenRotateAround(Vector3 axis, float rotation);
        ITweenActions TweenRotateAroundLocal(Vector3 axis, float rotation);
        ITweenActions TweenLocalPosition(Vector3 position);
        ITweenActions TweenX(float xPos);
        ITweenActions TweenY(float yPos);
        ITweenActions TweenZ(float zPos);
        ITweenActions Tween(Vector3 position);
        ITweenActions TweenScale(Vector3 targetScale);
        ITweenActions TweenScale(Vector2 targetScale);
        ITweenActions TweenScaleX(float scaleX);
        ITweenActions TweenScaleY(float scaleY);
        /// <summary>
        /// The endpoints are given as Color32, but the update callback receives Color values.
        /// </summary>
        ITweenActions TweenColor(Color32 originalColor, Color32 targetColor, System.Action<Color> callOnUpdate);
        /// <summary>
        /// Moves an arbitrary float from startValue to endValue and passes the values to the
        /// callback.
        /// </summary>
        ITweenActions TweenValue(float startValue, float endValue, System.Action<float> updateValueCallback);
    }
}
