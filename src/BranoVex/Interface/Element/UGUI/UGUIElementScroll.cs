/*
 * Abstract base for scroll views built on a ScrollRect with a Mask and an Image; subclasses supply
 * the content transform and how positions reset. RectTransform is re-declared to return the base
 * value, and UpdateScrollPosition only logs a warning.
 */
using System;
using BranoVex.Interface.Element;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    using Image = UnityEngine.UI.Image;

    [RequireComponent(typeof(ScrollRect))]
    [RequireComponent(typeof(Mask))]
    [RequireComponent(typeof(Image))]
    public abstract class UGUIElementScroll : UGUIElementGraphic<ScrollRect>, IElementScroll
    {
        /// <summary>
        /// Exposes the GameObject's own transform, not the scroll content's.
        /// </summary>
        public Transform Transform { get { return transform; } }

        public new RectTransform RectTransform
        {
            get { return base.RectTransform; }
        }

        [Obsolete]
        public void UpdateScrollPosition()
        {
            Debug.LogWarning("Not required, scroll position is updated automatically");
        }

        public abstract void ResetPosition();
        public abstract void UpdateContent();
        public abstract void ResetContentPosition();
        public abstract Transform GetContentTransform();
        public abstract RectTransform GetContentRectTransform();
    }
}
