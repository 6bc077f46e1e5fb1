/*
 * Drop-down element with current and default indexes, the current value as a string, show and hide
 * calls, and per-entry status.
 */
using System;


namespace BranoVex.Interface.Element {

    public interface IElementDropDown : IGuiElement {
        int CurrentIndex { get; set; }
        int DefaultIndex { get; set; }
        string CurrentValue { get; }
        void HideDropDownList();
        void SetElementStatus(int index, bool status);
        void OnValueChanged (Action callback);
        void ShowDropDownList();
    }
}
