/*
 * Base for UGUI element wrappers: it lazily finds and caches the component of type T and the
 * RectTransform on the same GameObject, exposes the sibling index as depth, and resizes through
 * the current anchors. Alpha access throws unless a subclass overrides it, as the image and
 * texture wrappers do.
 */
using System;
using BranoVex.Interface.Element;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BranoVex.Interface.Element.UGUI
{
    public class UGUIElementGraphic<T> : GuiElement, IElementWidget
        where T : UIBehaviour
    {
        private T component;

        public T Component
        {
            get { return component ?? (component = GetComponent<T>()); }
        }

        private RectTransform rectTransform;

        public RectTransform RectTransform
        {
            get { return rectTransform ?? (rectTransform = GetComponent<RectTransform>()); }
        }

        /// <summary>
        /// Sibling index under the parent; in UGUI, later siblings draw on top.
        /// </summary>
        public int Depth
        {
            get { return transform.GetSiblingIndex(); }
            private set { transform.SetSiblingIndex(value); }
        }

        #region Derived Implementations

        public virtual void SetAlpha(float alpha)
        {
            throw new ExNotSupportedInBaseClass();
        }

        public virtual float GetAlpha()
        {
            throw new ExNotSupportedInBaseClass();
        }

        #endregion

        public void SetDimension(int width, int height)
        {
            SetDimensionWidth(width);
            SetDimensionHeight(height);
        }

        public void SetDimensionWidth(int width)
        {
            RectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
        }

        public void SetDimensionHeight(int height)
        {
            RectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
        }

        /// <summary>
        /// Shifts relative to the current index, so index 2 with value 3 moves the element to index
        /// 5.
        /// </summary>
        public void AddDepth(int value)
        {
            transform.SetSiblingIndex(transform.GetSiblingIndex() + value);
        }

        private class ExNotSupportedInBaseClass : Exception
        {
        }
    }
}
