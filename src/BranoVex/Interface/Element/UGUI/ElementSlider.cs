/*
 * Adapts a UGUI Slider in two ways. One is a plain slider that passes through its value, range and
 * change callbacks. The other is a switch that pins the slider to the whole numbers 0 and 1 and
 * turns any value change into SetSwitch, which swaps the handle and fill sprites for the on or off
 * state and raises OnUpdatedEvent.
 */
using System;

namespace BranoVex.Interface.Element.UGUI
{
    using UnityEngine;
    using UnityEngine.UI;

    [RequireComponent(typeof(Slider))]
    public class UGUIElementSlider : UGUIElementGraphic<Slider>, IElementSlider
    {
        /// <summary>
        /// The listener ignores the value it receives and reads GetValue instead; a null callback
        /// is tolerated. Listeners are only added here and never removed, so each call adds
        /// another.
        /// </summary>
        public void RegisterOnValueChange(Action<float> callback)
        {
            Component.onValueChanged.AddListener((UnityEngine.Events.UnityAction<float>)(a =>
            {
                if (callback != null)
                    callback(GetValue());
            }));
        }

        public float GetValue()
        {
            return Component.value;
        }

        public void SetValue(float value)
        {
            Component.value = value;
        }

        public void SetMinValue(float value)
        {
            Component.minValue = value;
        }

        public void SetMaxValue(float value)
        {
            Component.maxValue = value;
        }
    }

    [RequireComponent(typeof(Slider))]
    public class UGUIElementSwitch : UGUIElementGraphic<Slider>, IElementSwitch
    {
        public string OnSpriteName;
        public string OffSpriteName;
        public Action<bool> OnUpdatedEvent { get; set; }

        private Image handleImage { get; set; }

        private Image fillAreaImage { get; set; }

        /// <summary>
        /// Forcing whole numbers between 0 and 1 makes the slider a two-state control, so the IsOn
        /// test of value &gt; 0 means value == 1.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Component.minValue = 0;
            Component.maxValue = 1;
            Component.wholeNumbers = true;
            Component.onValueChanged.AddListener(ValueChanged);
            handleImage = Component.handleRect.GetComponent<Image>();
            fillAreaImage = Component.fillRect.GetComponent<Image>();
        }

        public bool IsOn
        {
            get
            {
                return Component.value > 0;
            }
            set
            {
                Component.value = (value) ? 1 : 0;
            }
        }

        /// <summary>
        /// Assigning IsOn writes the slider value, so when the value changes, the slider's
        /// onValueChanged listener, ValueChanged, also runs SetSwitch.
        /// </summary>
        public void SetSwitch(bool on)
        {
            IsOn = on;
            // The sprite of the new state is loaded by name, as UGUIElementPanel does.
            var sprite = Resources.Load<Sprite>(IsOn ? OnSpriteName : OffSpriteName);
            handleImage.sprite = sprite;
            fillAreaImage.sprite = sprite;
            if (OnUpdatedEvent != null)
            {
                OnUpdatedEvent(IsOn);
            }
        }

        private void ValueChanged(float value)
        {
            SetSwitch(value > 0);
        }
    }
}
