/*
 * Adapts an NGUI slider, cached in Awake, to the element interface. Values pass through unchanged,
 * and the range setters only warn.
 */
using System;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
    [RequireComponent (typeof (UISlider))]
    public sealed class NGUIElementSlider : GuiElement, IElementSlider
    {
        private UISlider widget;
    
        public float GetValue()
        {
            return widget.value;
        }

        public void SetValue(float value)
        {
            widget.value = value;
        }

        public void RegisterOnValueChange(Action<float> callback)
        {
            // Each call adds one more listener, and none can be removed here. The value is read
            // when the change fires, not when registering.
            widget.onChange.Add(new EventDelegate(() => callback(widget.value)));
        }

        /// <summary>
        /// An NGUI slider always runs from 0 to 1, so the range setters only log.
        /// </summary>
        public void SetMinValue(float value)
        {
            Debug.LogWarning("Slider range not supported by NGUI");
        }

        public void SetMaxValue(float value)
        {
            Debug.LogWarning("Slider range not supported by NGUI");
        }

        protected override void Awake()
        {
            base.Awake();
            widget = GetComponent<UISlider>();
        }
    }
}
