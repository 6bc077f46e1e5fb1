using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
    [RequireComponent (typeof (UISlider))]
    public sealed class NGUIElementSlider : GuiElement, IElementSlider
    {
        /// <summary>
        /// NGUI slider values run from 0 to 1.
        /// </summary>
        private UISlider widget;
    
        public float GetValue()
        {
            return widget.value;
        }

        public void SetValue(float value)
        {
            widget.value = value;
        }

        protected override void Awake()
        {
            base.Awake();
            widget = GetComponent<UISlider>();
        }
    }
}
