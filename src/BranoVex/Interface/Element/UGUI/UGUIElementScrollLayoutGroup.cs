/*
 * Scroll view whose content is a horizontal or vertical layout group; ResetPosition does nothing
 * here.
 */
using BranoVex.Interface.Element.UGUI;
using BranoVex.Util.Precondition;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    public partial class UGUIElementScrollLayoutGroup : UGUIElementScroll
    {
        /// <summary>
        /// Must be assigned before any content access, since both getters read it directly.
        /// </summary>
        public HorizontalOrVerticalLayoutGroup LayoutGroup;

        #region Implementation of IUGUIElementScroll

        public override Transform GetContentTransform()
        {
            return LayoutGroup.transform;
        }

        /// <summary>
        /// When the layout group's object has no RectTransform, one is added and the method calls
        /// itself to return the newly added component.
        /// </summary>
        public override RectTransform GetContentRectTransform()
        {
            RectTransform rectTransform = LayoutGroup.gameObject.GetComponent<RectTransform>();
            if (rectTransform == null)
            {
                LayoutGroup.gameObject.AddComponent<RectTransform>();
            }
            return rectTransform == null ? GetContentRectTransform() : rectTransform;
        }

        public override void ResetPosition()
        {
        }
        #endregion
    }
}
