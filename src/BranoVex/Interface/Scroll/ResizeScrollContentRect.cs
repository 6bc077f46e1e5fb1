using BranoVex.Interface.Element;
using UnityEngine;

namespace BranoVex.Interface.Scroll
{
    /// <summary>
    /// This class is used for resizing the content of the scrollable view when there is item insertion or deletion.
    /// </summary>
    public class ResizeScrollContentRect
    {
        private readonly Vector2 itemSize;
        private readonly Vector2 maxScrollRectSize;
        private readonly IElementScroll scroll;

        /// <summary>
        /// Counts items only through IncrementCount. Nothing here ever decreases it.
        /// </summary>
        private int scrollItems = 0;

        /// <summary>
        /// Constructor accepting necessary details for the resize to work properly.
        /// </summary>
        /// <param name="scroll">Reference for the scroll</param>
        /// <param name="itemSize">Dimension of the presented item</param>
        /// <param name="maxScrollRectSize">Maximum dimensions after which we have to scroll</param>
        public ResizeScrollContentRect(IElementScroll scroll, Vector2 itemSize, Vector2 maxScrollRectSize)
        {
            this.scroll = scroll;
            this.itemSize = itemSize;
            this.maxScrollRectSize = maxScrollRectSize;
        }

        /// <summary>
        /// Set true if resizing parent scroll rect is required.
        /// For example, content is changed at runtime so resize of scroll rect is required.
        /// </summary>
        public bool IsUpdateScrollRectTransform { private get; set; }

        public void IncrementCount()
        {
            scrollItems++;
        }

        /// <summary>
        /// Notify layout for horizontal rearrange. Arrange the child components horizontally in every case.
        /// </summary>
        public void RefreshHorizontal()
        {
            // Width grows with the item count and height stays one item high. For example, 5 items
            // 80 wide give a content size of 400 by itemSize.y.
            Vector2 contentRect = new Vector2(itemSize.x * scrollItems, itemSize.y);
            Vector2 scrollRect = contentRect;
            // A zero max size means no cap. Otherwise the capped size is computed here, but
            // UpdateRectTransforms only applies the content size.
            if (!maxScrollRectSize.Equals(Vector2.zero))
            {
                scrollRect = new Vector2(Mathf.Min(contentRect.x, maxScrollRectSize.x), contentRect.y);
            }
            UpdateRectTransforms(scrollRect, contentRect);
        }

        /// <summary>
        /// Notify layout for vertical rearrange.
        /// </summary>
        public void RefreshVertical()
        {
            // Height grows with the item count. For example, 5 items 60 high give a content size
            // of itemSize.x by 300.
            Vector2 contentRect = new Vector2(itemSize.x, itemSize.y * scrollItems);
            Vector2 scrollRect = contentRect;
            if (!maxScrollRectSize.Equals(Vector2.zero))
            {
                scrollRect = new Vector2(contentRect.x, Mathf.Min(contentRect.y, maxScrollRectSize.y));
            }
            UpdateRectTransforms(scrollRect, contentRect);
        }

        /// <summary>
        /// Resizes the recttransform of the content.
        /// </summary>
        private void UpdateRectTransforms(Vector2 scrollRect, Vector2 contentRect)
        {
            // Only the content rect is resized. The scrollRect argument and
            // IsUpdateScrollRectTransform do not affect this method.
            scroll.GetContentRectTransform().sizeDelta = contentRect;
        }
    }
}
