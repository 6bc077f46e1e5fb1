/*
 * UGUI button that also acts as a checkbox, showing a tick image only while selected.
 */
using BranoVex.Interface.Element;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.UGUI
{
    using Image = UnityEngine.UI.Image;

    [RequireComponent (typeof (Image))]
    public class UGUIElementCheckbox : UGUIElementButton, IElementCheckbox
    {
        public Image tickImage;

        private bool isSelected;

        protected override void Awake ()
        {
            base.Awake ();
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // The tick image changes only through this setter, and isSelected starts false.
                isSelected = value;
                tickImage.enabled = value;
            }
        }
    }
}
