/*
 * Slider element with a settable range and value, and a callback that receives each new float
 * value.
 */
using System;


namespace BranoVex.Interface.Element {

    public interface IElementSlider : IGuiElement {
        float GetValue();
        void RegisterOnValueChange(Action<float> callback);
        void SetMaxValue(float value);
        void SetMinValue(float value);
        void SetValue(float value);
    }
}
