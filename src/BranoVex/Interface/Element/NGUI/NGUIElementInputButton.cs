namespace BranoVex.Interface.Element.NGUI
{
    using System;
    using System.ComponentModel;

    using BranoVex.Util.Extension;
    using BranoVex.Util.Precondition;

    using UnityEngine;
    
    /// <summary>
    /// Button that opens the on-screen keyboard for text input.
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
    [RequireComponent(typeof(UIWidget))]
    [RequireComponent(typeof(UIButton))]
    public sealed class NGUIElementInputButton : GuiElement, IElementInputButton
    {
        private UIButton Widget;
        private bool isKeyboardOpen;
        private TouchScreenKeyboard keyboard;

        #region Implementation of IElementInputButton

        /// <summary>
        /// Used by external classes to know when text for input button has changed
        /// </summary>
        public Action<string> TextInputEvent { get; set; }


        /// <summary>
        /// Sets the type of the keyboard.
        /// </summary>
        [DefaultValue(TouchScreenKeyboardType.Default)]
        public TouchScreenKeyboardType KeyboardType { get; set; }

        /// <summary>
        /// Sets the auto correction.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoCorrection { get; set; }

        /// <summary>
        /// Sets the multi line input.
        /// </summary>
        [DefaultValue(false)]
        public bool MultiLineInput { get; set; }

        /// <summary>
        /// Sets the secure input.
        /// </summary>
        [DefaultValue(false)]
        public bool SecureInput { get; set; }

        /// <summary>
        /// Sets the alert mode.
        /// </summary>
        [DefaultValue(false)]
        public bool AlertMode { get; set; }

        /// <summary>
        /// Sets the place holder text.
        /// </summary>
        [DefaultValue("Type Here..")]
        public string PlaceHolderText { get; set; }

        #endregion

        #region Overrides of Awake

        private void FixedUpdate()
        {
            if (this.isKeyboardOpen)
            {
                // The keyboard is polled each fixed update until it is done or cancelled.
                if (this.keyboard.done)
                {
                    // Empty text is not reported to the listener.
                    this.keyboard.text.IfNotEmpty(()=> this.TextInputEvent(keyboard.text));
                    this.isKeyboardOpen = false;
                }
                else if (this.keyboard.wasCanceled)
                {
                    this.isKeyboardOpen = false;
                }
            }
        }

        private void OnClickButton()
        {
            // The callback is checked at click time, because the keyboard result calls it without
            // a null check.
            Preconditions.CheckArgument(this.TextInputEvent != null, "You need to set up text input callback first!");

            this.keyboard = TouchScreenKeyboard.Open(
                string.Empty,
                this.KeyboardType,
                this.AutoCorrection,
                this.MultiLineInput,
                this.SecureInput,
                this.AlertMode,
                this.PlaceHolderText);

            this.isKeyboardOpen = true;
        }

        protected override void Awake()
        {
            base.Awake();
            this.Widget = this.GetComponent<UIButton>();
            // Any onClick entries from the inspector are replaced by the keyboard opener.
            this.Widget.onClick = new System.Collections.Generic.List<EventDelegate>();
            this.Widget.onClick.Add(new EventDelegate(OnClickButton));
        }

        #endregion
    }
}
