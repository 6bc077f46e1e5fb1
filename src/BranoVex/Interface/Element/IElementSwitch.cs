/*
 * Switch element set with a bool that reports updates through OnUpdatedEvent.
 */
using System;


namespace BranoVex.Interface.Element {

    public interface IElementSwitch : IGuiElement {
        Action<bool> OnUpdatedEvent { get; set; }
        void SetSwitch (bool on);
    }
}
