/*
 * Scroll view whose content is a UGUIElementGrid; resetting scrolls to the corner where the grid
 * starts laying out cells, and updating content only performs that reset.
 */
using BranoVex.Interface.Element.UGUI;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    public class UGUIElementScrollGridLayout : UGUIElementScroll
    {
        public UGUIElementGrid Grid;

        #region Implementation of IUGUIElementScroll
        public override void UpdateContent()
        {
            ResetPosition();
        }

        public override Transform GetContentTransform()
        {
            return Grid.transform;
        }

        public override RectTransform GetContentRectTransform()
        {
            return Grid.RectTransform;
        }

        /// <summary>
        /// Moves only the grid's local position to the origin, without touching the ScrollRect's
        /// normalized position.
        /// </summary>
        public override void ResetContentPosition()
        {
            Grid.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// ScrollRect normalized position runs from (0,0) at bottom-left to (1,1) at top-right, so
        /// each start corner maps to its own corner; UpperLeft gives (0,1) and LowerLeft keeps
        /// (0,0).
        /// </summary>
        public override void ResetPosition()
        {
            Vector2 normalizedPosition = new Vector2(0f, 0f);
            switch (Grid.Component.startCorner)
            {
                case GridLayoutGroup.Corner.LowerLeft:
                    break;

                case GridLayoutGroup.Corner.LowerRight:
                    normalizedPosition.x = 1;
                    break;

                case GridLayoutGroup.Corner.UpperLeft:
                    normalizedPosition.y = 1;
                    break;

                case GridLayoutGroup.Corner.UpperRight:
                    normalizedPosition = new Vector2(1, 1);
                    break;
            }

            Component.normalizedPosition = normalizedPosition;
        }
        #endregion
    }
}
