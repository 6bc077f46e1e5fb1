/*
 * Text input button configured through Unity's TouchScreenKeyboardType and options for secure,
 * multiline, autocorrect and alert modes; entered text arrives through TextInputEvent.
 */
using System;

using UnityEngine;


namespace BranoVex.Interface.Element {

    public interface IElementInputButton : IGuiElement {
        Action<string> TextInputEvent { get; set; }
        bool AlertMode { get; set; }
        bool AutoCorrection { get; set; }
        bool MultiLineInput { get; set; }
        bool SecureInput { get; set; }
        TouchScreenKeyboardType KeyboardType { get; set; }
        string PlaceHolderText { get; set; }
    }
}
