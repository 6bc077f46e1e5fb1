/*
 * Wraps a GridLayoutGroup to expose its RectTransform, queue a layout rebuild and report its cell
 * size.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    public partial class UGUIElementGrid : UGUIElementGraphic<GridLayoutGroup>, IElementGrid
    {
        public new RectTransform RectTransform
        {
            get { return base.RectTransform; }
        }

        /// <summary>
        /// Only marks the layout dirty; the rebuild happens at the next layout pass.
        /// </summary>
        public void RepositionNow()
        {
            LayoutRebuilder.MarkLayoutForRebuild(RectTransform);
        }

        public Vector2 GetItemSize()
        {
            return Component.cellSize;
        }
    }
}
