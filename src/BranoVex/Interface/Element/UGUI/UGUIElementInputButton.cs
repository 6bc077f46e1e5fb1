/*
 * Opens the touch-screen keyboard when the Button is clicked and polls it every FixedUpdate until
 * it is done or canceled. On done, the typed text goes through IfNotEmpty to TextInputEvent;
 * canceling just ends the polling. The keyboard options come from the public properties at the
 * moment of the click.
 */
using System;
using System.ComponentModel;
using BranoVex.Util.Extension;
using BranoVex.Util.Precondition;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    [RequireComponent(typeof(Button))]
    public class UGUIElementInputButton : UGUIElementGraphic<Button>, IElementInputButton
    {
        private bool isKeyboardOpen;
        private TouchScreenKeyboard keyboard;

        public Action<string> TextInputEvent { get; set; }

        [DefaultValue(TouchScreenKeyboardType.Default)]
        public TouchScreenKeyboardType KeyboardType { get; set; }

        [DefaultValue(true)]
        public bool AutoCorrection { get; set; }

        [DefaultValue(false)]
        public bool MultiLineInput { get; set; }

        [DefaultValue(false)]
        public bool SecureInput { get; set; }

        [DefaultValue(false)]
        public bool AlertMode { get; set; }

        [DefaultValue("Type Here..")]
        public string PlaceHolderText { get; set; }

        protected override void Awake()
        {
            base.Awake();
            Component.onClick.AddListener(OnClickEvent);
        }

        /// <summary>
        /// Does its work only while a keyboard opened by OnClickEvent is pending; isKeyboardOpen
        /// keeps keyboard from being read before the first click.
        /// </summary>
        void FixedUpdate()
        {
            if (isKeyboardOpen)
            {
                if (keyboard.done)
                {
                    keyboard.text.IfNotEmpty(() => TextInputEvent(keyboard.text));
                    isKeyboardOpen = false;
                }
                else if (keyboard.wasCanceled)
                {
                    isKeyboardOpen = false;
                }
            }
        }

        private void OnClickEvent()
        {
            // TextInputEvent must be set before the first click, because the done branch of
            // FixedUpdate calls it.
            Preconditions.CheckArgument(TextInputEvent != null, "You need to set up text input callback first!");
            keyboard = TouchScreenKeyboard.Open(string.Empty, KeyboardType, AutoCorrection,
                MultiLineInput, SecureInput, AlertMode, PlaceHolderText);
            isKeyboardOpen = true;

        }
    }
}
