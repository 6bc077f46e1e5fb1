/*
 * Wraps a UGUI InputField and turns its end-edit and value-change events into TextInputSubmitEvent
 * and TextInputChangeEvent, each carrying the field's current text.
 */
using System;
using BranoVex.Interface.Element;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    using Image = UnityEngine.UI.Image;

    [RequireComponent(typeof(InputField))]
    [RequireComponent(typeof(Image))]
    public class UGUIElementInputLabel : UGUIElementGraphic<InputField>, IElementInputLabel
    {
        public event Action<string> TextInputSubmitEvent;
        public event Action<string> TextInputChangeEvent;

        /// <summary>
        /// The listeners drop the text the InputField passes and let the handlers read
        /// Component.text instead.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Component.onEndEdit.AddListener(text => OnInputSubmit());
            Component.onValueChange.AddListener(text => OnInputChange());
        }

        #region Implementation IInputLabel
        public string GetInput()
        {
            return Component.text;
        }

        public void ClearInput()
        {
            Component.text = string.Empty;
        }

        /// <summary>
        /// The field is cleared only when a submit subscriber exists, so without one the typed text
        /// stays.
        /// </summary>
        public void OnInputSubmit()
        {
            if (TextInputSubmitEvent != null)
            {
                TextInputSubmitEvent(Component.text);
                ClearInput();
            }
        }

        public void OnInputChange()
        {
            // Empty text, including the text left by ClearInput, is never reported.
            if (TextInputChangeEvent != null && !string.IsNullOrEmpty(Component.text))
            {
                TextInputChangeEvent(Component.text);
            }
        }
        #endregion
    }
}
