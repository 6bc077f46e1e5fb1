/*
 * Wraps an NGUI text input so callers get its text through two events instead of wiring NGUI
 * delegates themselves. Awake replaces the input's submit and change delegate lists with single
 * handlers. Changes are forwarded to TextInputChangeEvent, and submits go to TextInputSubmitEvent,
 * after which the field is emptied.
 */
using System;
using System.Collections.Generic;
using BranoVex.Data;
using BranoVex.Util.Precondition;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	[RequireComponent (typeof (UIInput))]
	[RequireComponent (typeof (UILabel))]
	public sealed class NGUIElementInputLabel:
        GuiElement,
        IElementInputLabel
    {
		public event Action<string> TextInputSubmitEvent;
		public event Action<string> TextInputChangeEvent;

		private UIInput Widget;

		private UILabel Label;

		public void ClearInput ()
		{
			Widget.value = string.Empty;
		}

		public string GetInput ()
		{
			return Widget.value;
		}

		public void OnInputChange ()
		{
			// Empty text is never forwarded, so a field holding no text raises no change event.
			if (TextInputChangeEvent != null && !string.IsNullOrEmpty (Widget.value))
				TextInputChangeEvent (Widget.value);
		}

		public void OnInputSubmit ()
		{
			// A submit with no subscriber fails this check before the field is touched.
			Preconditions.CheckArgument (TextInputSubmitEvent != null, "You need to set up text input callback first!");
			TextInputSubmitEvent (Widget.value);
			Widget.value = string.Empty;
		}

        protected override void Awake ()
        {
            base.Awake();

            Widget = GetComponent<UIInput>();
            // Assigning new lists drops any delegates set in the inspector, leaving only these
            // handlers.
            Widget.onSubmit = new List<EventDelegate>();
            Widget.onSubmit.Add (new EventDelegate (() =>
                                                    {
                OnInputSubmit();
            }));

            Widget.onChange = new List<EventDelegate>();
            Widget.onChange.Add (new EventDelegate (() =>
                                                    {
                OnInputChange();
            }));
        }
    }
}
