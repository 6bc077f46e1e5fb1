// Stand-in for Unity's UGUI scroll and layout components (ScrollRect, Mask, layout groups, LayoutRebuilder): data holders,
// no layout pass runs, so children keep the positions they are given.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        /// <summary>0 is the left or bottom edge of the content, 1 the right or top edge.</summary>
        public Vector2 normalizedPosition { get; set; }
    }

    public class Mask : UIBehaviour
    {
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner
        {
            UpperLeft,
            UpperRight,
            LowerLeft,
            LowerRight
        }

        public Vector2 cellSize { get; set; } = new Vector2(100, 100);

        public Corner startCorner { get; set; }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public static class LayoutRebuilder
    {
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
        }
    }
}
