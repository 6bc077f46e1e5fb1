/*
 * Serializable pairing of a UGUI button with the elements it controls, so tab sets can be filled
 * in the inspector. SetEnabled applies one flag to the button's interactability and to every
 * element's active state.
 */
using System;
using BranoVex.Interface.UGUI;

namespace BranoVex.Interface.Element.UGUI
{
	[Serializable]
	public class DataTab
	{
		public UGUIElementButton Button;
		public GuiElement[] GuiElements;

		public void SetEnabled(bool active)
		{
			Button.Component.interactable = active;
			for (int i = 0; i < GuiElements.Length; i++)
			{
				GuiElements[i].SetActive(active);
			}
		}

		public void Register(Action<IGuiElement> callback, bool removeAfterFired = false)
		{
			Button.Register(callback, removeAfterFired);
		}
		
		public void Unregister(Action<IGuiElement> callback)
		{
			Button.Unregister(callback);
		}
	}
}
