/*
 * Toggle button with a readable and settable state and a registered callback.
 */
using System;


namespace BranoVex.Interface.Element {

    public interface IElementToggleButton : IGuiElement {
		bool IsOn{get;}
		void Register(Action<IGuiElement> callback);
		void SetToggle(bool status);
	}
}
