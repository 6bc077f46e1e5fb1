/*
 * Base for UGUI buttons: hooks the Unity Button's onClick once to invoke OnClickedEvent, then
 * manages that event's callbacks. A callback either stays until unregistered or fires once;
 * one-shot wrappers are stored by their original callback so Unregister and Clear can find them.
 * The colour setters copy the ColorBlock struct, change one field and assign it back, since
 * editing it in place would change only a copy.
 */
using System;
using System.Collections.Generic;
using BranoVex.Interface.Element;
using BranoVex.Interface.Element.UGUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using ColorBlock = UnityEngine.UI.ColorBlock;

namespace BranoVex.Interface.UGUI
{
	[RequireComponent (typeof (Button))]
    public abstract class CommonUGUIElementButton : UGUIElementGraphic<UnityEngine.UI.Button>, ICommonElementButton
    {
	    protected Action<IGuiElement> OnClickedEvent;
		private bool isSetup;
		private readonly Dictionary<Action<IGuiElement>, Action<IGuiElement>> oneShotWrappers = new Dictionary<Action<IGuiElement>, Action<IGuiElement>>();

		protected override void Awake()
		{
			base.Awake();
			SetupButton ();
		}

		public void SetupButton ()
		{
			// isSetup lets other code call this before Awake without a second listener being
			// added.
			if (!isSetup) {
				// The listener reads OnClickedEvent at click time, so callbacks registered later
				// are still called.
				Component.onClick.AddListener (delegate { 
					if (OnClickedEvent != null)
						OnClickedEvent (this);
				});

				ColorBlock cb =  Component.colors;
				// The pressed colour is set to grey once at setup; SetButtonPressedColor can
				// change it afterwards.
				cb.pressedColor = Color.grey;
				Component.colors = cb;

				isSetup = true;
			}
		}

		public void SetEnabled (bool enabled)
        {
			// Same effect as SetInteractable.
			Component.interactable = enabled;
        }

		public void SetInteractable (bool enabled)
		{
			Component.interactable = enabled;
		}

	    public void Register(Action<IGuiElement> callback, bool removeAfterFired = false)
	    {
	        if (removeAfterFired)
	        {
	            // The wrapper removes itself after its first call; before that, Unregister with the
	            // original callback removes the wrapper.
	            Action<IGuiElement> eventToFireOnce = null;
	            eventToFireOnce = guiElement =>
	            {
	                callback(guiElement);
					OnClickedEvent -= eventToFireOnce;
					Action<IGuiElement> mapped;
					// Registering the same callback one-shot again replaces its map entry, so a
					// wrapper only removes an entry that still points to itself.
					if (oneShotWrappers.TryGetValue(callback, out mapped) && mapped == eventToFireOnce)
					{
						oneShotWrappers.Remove(callback);
					}
	            };
				OnClickedEvent += eventToFireOnce;
				oneShotWrappers[callback] = eventToFireOnce;
	        }
	        else
	        {
				OnClickedEvent += callback;
	        }
	    }

	    public void Unregister(Action<IGuiElement> callback)
	    {
			Action<IGuiElement> wrapper;
			// A callback held as a one-shot wrapper is removed through that wrapper; a plain
			// registration of the same callback stays until the next call.
			if (oneShotWrappers.TryGetValue(callback, out wrapper))
			{
				OnClickedEvent -= wrapper;
				oneShotWrappers.Remove(callback);
				return;
			}
			// C# removes only the last matching delegate, so a callback added twice needs two
			// calls.
			OnClickedEvent -= callback;
	    }

	    public void Clear ()
	    {
			OnClickedEvent = null;
			oneShotWrappers.Clear();
	    }

		public void SetButtonNormalColor (Color color)
		{
			ColorBlock colors = Component.colors;
			colors.normalColor = color;
			Component.colors = colors;
		}

		public void SetButtonHighlightedColor (Color color)
		{
			ColorBlock colors = Component.colors;
			colors.highlightedColor = color;
			Component.colors = colors;
		}
		
		public void SetButtonPressedColor (Color color)
		{
			ColorBlock colors = Component.colors;
			colors.pressedColor = color;
			Component.colors = colors;
		}
		
		public void SetButtonDisabledColor (Color color)
		{
			ColorBlock colors = Component.colors;
			colors.disabledColor = color;
			Component.colors = colors;
		}
    }
}
