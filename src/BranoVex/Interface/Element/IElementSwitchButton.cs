/*
 * Group of buttons where each registered button gets its own callback, optionally fired once, and
 * one button can be selected.
 */
using System;


namespace BranoVex.Interface.Element {

    public interface IElementSwitchButton : IGuiElement {
        void RegisterButton (IElementButton tab, Action<IGuiElement> callback, bool removeAfterFired = false);
        void SelectButton(IElementButton button);
        void UnregisterButton (IElementButton tab, Action<IGuiElement> callback);
    }
}
