// Stand-in for Unity's UGUI controls (Selectable, Button, Toggle, Slider, Scrollbar, InputField, ColorBlock, SpriteState).
// A host clicks with button.onClick.Invoke(); setting Toggle.isOn, Slider.value, Scrollbar.value or InputField.text
// to a new value invokes onValueChanged / onValueChange; a host ends an edit with onEndEdit.Invoke(inputField.text).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color disabledColor;

        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = new Color32(255, 255, 255, 255),
                    highlightedColor = new Color32(245, 245, 245, 255),
                    pressedColor = new Color32(200, 200, 200, 255),
                    disabledColor = new Color32(200, 200, 200, 128)
                };
            }
        }
    }

    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite disabledSprite;
    }

    public class Selectable : UIBehaviour
    {
        public enum Transition
        {
            None,
            ColorTint,
            SpriteSwap,
            Animation
        }

        /// <summary>
        /// interactable is only stored and nothing here reads it, so onClick.Invoke() runs the
        /// listeners even on a button that is not interactable; in Unity a real click goes through
        /// Press, which does nothing unless the button is active and interactable.
        /// </summary>
        public bool interactable { get; set; } = true;

        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;

        public SpriteState spriteState { get; set; }

        public Transition transition { get; set; } = Transition.ColorTint;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        private bool m_IsOn;

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn != value)
                {
                    m_IsOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float m_MinValue;
        private float m_MaxValue = 1f;
        private bool m_WholeNumbers;
        private float m_Value;

        /// <summary>
        /// fillRect and handleRect are only held. Setting value moves neither of them, while
        /// Unity's Slider repositions both to show the value.
        /// </summary>
        public RectTransform fillRect { get; set; }

        public RectTransform handleRect { get; set; }

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; Set(m_Value); }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; Set(m_Value); }
        }

        public bool wholeNumbers
        {
            get { return m_WholeNumbers; }
            set { m_WholeNumbers = value; Set(m_Value); }
        }

        /// <summary>Clamped to [minValue, maxValue] and rounded when wholeNumbers is set.</summary>
        public float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        private void Set(float input)
        {
            float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers)
            {
                newValue = Mathf.Round(newValue);
            }
            if (m_Value != newValue)
            {
                m_Value = newValue;
                onValueChanged.Invoke(newValue);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        private float m_Value;

        /// <summary>Clamped to [0, 1].</summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                // Unlike Unity's Scrollbar, there is no numberOfSteps or size here, so the value
                // is never snapped to steps.
                float newValue = Mathf.Clamp01(value);
                if (m_Value != newValue)
                {
                    m_Value = newValue;
                    onValueChanged.Invoke(newValue);
                }
            }
        }

        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? string.Empty;
                if (m_Text != value)
                {
                    m_Text = value;
                    onValueChange.Invoke(value);
                }
            }
        }

        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();

        public OnChangeEvent onValueChange { get; set; } = new OnChangeEvent();
    }
}
