/*
 * Text input element with separate submit and change events, a getter for the current input and a
 * call to clear it.
 */
using System;
using BranoVex.Interface.Views;


namespace BranoVex.Interface.Element {

    public interface IElementInputLabel : IGuiElement {
		event Action<string> TextInputSubmitEvent;
		event Action<string> TextInputChangeEvent;

		void ClearInput();
        string GetInput();
        void OnInputSubmit();
        void OnInputChange();
    }
}
