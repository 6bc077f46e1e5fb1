/*
 * Keeps a set of buttons in which SelectButton leaves only the chosen one active, selects
 * defaultButton in Awake, and forwards callback registration to the matching button.
 */
using System;
using System.Linq;
using BranoVex.Interface.Element;
using BranoVex.Interface.UGUI;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    public class UGUIElementSwitchButton : UGUIElementGraphic<Button>, IElementSwitchButton
    {
        public UGUIElementButton defaultButton;
        public UGUIElementButton[] buttons;


        protected override void Awake()
        {
            base.Awake();
            SelectDefaultButton();
        }

        void SelectDefaultButton()
        {
            SelectButton(defaultButton);
        }

        /// <summary>
        /// The argument is cast to UGUIElementButton, so any other IElementButton implementation
        /// throws; a button not in buttons leaves every button inactive.
        /// </summary>
        public void SelectButton(IElementButton activateButton)
        {
            foreach (var button in buttons)
            {
                button.SetActive(button == (UGUIElementButton)activateButton);
            }
        }

        /// <summary>
        /// Single throws unless exactly one entry in buttons matches.
        /// </summary>
        public void UnregisterButton(IElementButton button, Action<IGuiElement> callback)
        {
            buttons.Single(x => x == (UGUIElementButton)button)
               .Unregister(callback);
        }

        public void RegisterButton(IElementButton button, Action<IGuiElement> callback, bool removeAfterFired = false)
        {
            buttons.Single(x => x == (UGUIElementButton)button)
                .Register(callback, removeAfterFired);
        }
    }
}
