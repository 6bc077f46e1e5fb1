/*
 * Element wrapping an NGUI UIGrid that exposes its cell size and its reposition call. It also
 * exposes the spring and paging settings of an optional UICenterOnChild on the same object.
 */
namespace BranoVex.Interface.Element.NGUI
{
    using BranoVex.Util.Precondition;

    using UnityEngine;

    /// <summary>
    /// NGUIElementGrid component
    /// </summary>
    [RequireComponent(typeof(UIGrid))]
    public sealed class NGUIElementGrid : GuiElement, IElementGrid
    {
        private UIGrid Widget;

        private UICenterOnChild centerOnChild;

        /// <summary>
        /// The rect transform.
        /// </summary>
        public RectTransform RectTransform { get
        {
            // Looked up on every access rather than cached, and null when the object has no
            // RectTransform.
            return this.GetComponent<RectTransform>();
        } 
        }

        #region Overrides of Awake

        protected override void Awake()
        {
            base.Awake();

            this.Widget = this.GetComponent<UIGrid>();

            // Can be null, because UICenterOnChild is not a required component. The two Center
            // methods check for it before use.
            this.centerOnChild = this.GetComponent<UICenterOnChild>();
        }

        public Vector2 GetItemSize()
        {
            // The size comes from the grid's configured cell dimensions, not from measuring the
            // child items.
            return new Vector2(this.Widget.cellWidth, this.Widget.cellHeight);
        }

        public void RepositionNow()
        {
            this.Widget.Reposition();
        }

        public void CenterSpringStrength(float springStrength)
        {
            Preconditions.CheckNotNullCondition(this.centerOnChild, "UICenterOnChild not found!");
            this.centerOnChild.springStrength = springStrength;
        }

        public void CenterNextPageThreshold(float nextPageThreshold)
        {
            Preconditions.CheckNotNullCondition(this.centerOnChild, "UICenterOnChild not found!");
            this.centerOnChild.nextPageThreshold = nextPageThreshold;
        }

        #endregion
    }
}
