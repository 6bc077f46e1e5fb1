/*
 * Serializable pairing of a tab button with the elements it shows, so one call can enable the
 * button and show or hide all of its elements together. Click registration is passed straight to
 * the button.
 */
namespace BranoVex.Interface.Element.NGUI
{
    using System;

    using UnityEngine;

    /// <summary>
    /// List of tab elements
    /// </summary>
    [Serializable]
    public class DataTab
    {
        #region Fields

        /// <summary>
        /// The button
        /// </summary>
        public NGUIElementButton Button;

        /// <summary>
        /// The element objects
        /// </summary>
        public IGuiElement[] GuiElements;

        #endregion

        #region Public Methods

        public void SetEnabled(bool active)
        {
            this.Button.SetEnabled(active);
            // GuiElements and all of its entries must be non-null. Each element receives the same
            // active flag that the button's enabled state receives.
            for (int i = 0; i < GuiElements.Length; i++)
            {
                GuiElements[i].SetActive(active);
            }
        }

        public void Register(Action<IGuiElement> callback, bool removeAfterFired = false)
        {
            this.Button.Register(callback, removeAfterFired);
        }

        public void Unregister(Action<IGuiElement> callback)
        {
            this.Button.Unregister(callback);
        }

        #endregion
    }
}
