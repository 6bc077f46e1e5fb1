/*
 * Keeps a set of NGUI buttons where only the selected one is active, starting with DefaultButton
 * at Awake. Click callbacks are forwarded to the matching button in the set.
 */
using System;
using System.Linq;

namespace BranoVex.Interface.Element.NGUI
{
	public sealed class NGUIElementSwitchButton:
        GuiElement,
        IElementSwitchButton
    {
		public NGUIElementButton DefaultButton;
		public NGUIElementButton[] Buttons;

		private void SelectDefaultButton()
		{
			SelectButton(DefaultButton);
		}

		public void SelectButton(IElementButton button)
		{
			for (int i = 0; i < Buttons.Length; i++)
			{
				// Comparison is by reference, so a button outside the array leaves every button
				// inactive.
				Buttons[i].SetActive (Buttons[i] == button);
			}
		}

		public void RegisterButton(IElementButton tab, Action<IGuiElement> callback, bool removeAfterFired = false)
		{
			// Single throws unless exactly one array entry is this button.
			Buttons.Single(x => x == tab).Register(callback, removeAfterFired);
		}

		public void UnregisterButton(IElementButton tab, Action<IGuiElement> callback)
		{
			Buttons.Single(x => x == tab).Unregister(callback);
		}

		protected override void Awake()
		{
			base.Awake();
			SelectDefaultButton();
		}
    }
}
