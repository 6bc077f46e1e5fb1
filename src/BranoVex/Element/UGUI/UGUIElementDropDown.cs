/*
 * Implements a drop-down picker whose option buttons and option labels are parallel arrays matched
 * by index. Awake registers every option button, hides the list and selects index 0. Clicking
 * ParentButton opens the list. Clicking an option sets CurrentIndex, which copies that option's
 * label text onto ParentLabel; the click then hides the list and runs the callbacks added through
 * OnValueChanged.
 */
using BranoVex.Element.UGUI;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Element.UGUI;
using BranoVex.Interface.UGUI;
using BranoVex.Interface.Views;
using System;
using System.Linq;
using UnityEngine;

namespace BranoVex.Element.UGUI
{
    public class UGUIElementDropDown : GuiElement, IElementDropDown
    {
        public UGUIElementButton[] buttons;
        public UGUIElementLabel[] labels;

        public UGUIElementButton ParentButton;
        public UGUIElementLabel ParentLabel;

        public GuiElement DropDownList;

        private Action OnValueUpdated;
        private int currentIndex;

        public int DefaultIndex { get; set; }

        /// <summary>
        /// Writing an index copies the text of labels[value] into ParentLabel, so value must lie
        /// within labels; with labels empty, the assignment in Awake throws.
        /// </summary>
        public int CurrentIndex
        {
            get { return currentIndex; }
            set
            {
                currentIndex = value;
                ParentLabel.SetText(labels[value].GetText());
            }
        }
        public string CurrentValue
        {
            get
            {
                return labels[CurrentIndex].GetText();
            }
        }
        protected override void Awake()
        {
            base.Awake();
            RegisterButtons();
            SetButtons(false);
            // Choose default index
            DefaultIndex = 0;
            CurrentIndex = DefaultIndex;

            ParentButton.Register(OnDropDownClicked);
        }
        void OnDropDownClicked(IGuiElement obj)
        {
            SetButtons(true);
        }
        /// <summary>
        /// Finds which option was clicked by matching hash codes, then finds its position in
        /// buttons; clicking buttons[2] sets CurrentIndex to 2 and shows the text of labels[2].
        /// First throws if no option button matches.
        /// </summary>
        void OnButtonClick(IGuiElement obj)
        {
            var button = buttons.First(btn => btn.GetHashCode() == obj.GetHashCode());

            CurrentIndex = Array.FindIndex(buttons, btn => btn.GetHashCode() == button.GetHashCode());
            ParentLabel.SetText(labels[CurrentIndex].GetText());
            SetButtons(false);
            if (OnValueUpdated != null)
            {
                OnValueUpdated();
            }
        }
        public void ShowDropDownList()
        {
            DropDownList.SetActive(true);
        }

        public void HideDropDownList()
        {
            DropDownList.SetActive(false);
        }

        public void SetElementStatus(int index, bool status)
        {
            buttons[index].gameObject.SetActive(status);
            labels[index].gameObject.SetActive(status);
        }

        /// <summary>
        /// Null callbacks are ignored; each non-null one is added to the delegate, so repeated
        /// registrations all run, in order, after every option click.
        /// </summary>
        public void OnValueChanged(Action callback)
        {
            if (callback != null)
            {
                OnValueUpdated += callback;
            }
        }
        private void SetButtons(bool status)
        {
            DropDownList.SetActive(status);
        }

        private void RegisterButtons()
        {
            Array.ForEach(buttons, delegate (UGUIElementButton button)
            {
                button.Register(OnButtonClick);
            });
        }
    }
}
