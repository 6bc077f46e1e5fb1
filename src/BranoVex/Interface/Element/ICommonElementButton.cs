/*
 * Base button contract for the plain, texture and checkbox buttons. Callbacks are registered with
 * an optional fire-once flag, and interactable and enabled states are set separately.
 */
using System;


namespace BranoVex.Interface.Element {

    public interface ICommonElementButton : IGuiElement {
        void SetupButton();
        void Register(Action<IGuiElement> callback, bool removeAfterFired = false);
        void Unregister(Action<IGuiElement> callback);
        void Clear();
        void SetInteractable(bool enabled);
        void SetEnabled(bool enabled);
    }
}
