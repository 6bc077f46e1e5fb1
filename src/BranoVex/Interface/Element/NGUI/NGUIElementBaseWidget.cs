/*
 * Generic base for elements backed by an NGUI UIWidget subclass. It gives size, depth and alpha
 * access to the widget on the same object, which is looked up on first use and then cached.
 */
namespace BranoVex.Interface.Element.NGUI
{
    using UnityEngine;

    public abstract class NGUIElementBaseWidget<T> : GuiElement, IElementWidget where T : UIWidget
    {
        #region Fields

        /// <summary>
        /// The widget.
        /// </summary>
        private T widget;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NGUIElementBaseWidget{T}"/> class.
        /// </summary>
        protected NGUIElementBaseWidget()
        {
        }

        #endregion

        #region properties

        protected T Widget
        {
            get
            {
                // The first access fetches the component and stores it, and later accesses reuse
                // the stored reference. If no T is attached, the lookup repeats on every access.
                return this.widget ?? (this.widget = this.GetComponent<T>());
            }
        }

        #endregion
        #region Methods

        public int Depth
        {
            get
            {
                return this.Widget.depth;
            }
        }

        /// <summary>
        /// Sets the dimension.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public void SetDimension(int width, int height)
        {
            this.Widget.SetDimensions(width, height);
            this.Widget.MarkAsChanged();
        }

        public void SetDimensionWidth(int width)
        {
            var dimension = this.Widget.localSize;
            // Keeps the current height, truncated to an int. For example, a local size of 200.7 by
            // 80.4 keeps a height of 80.
            this.Widget.SetDimensions(width, (int)dimension.y);
            this.Widget.MarkAsChanged();
        }

        public void SetDimensionHeight(int height)
        {
            var dimension = this.Widget.localSize;
            this.Widget.SetDimensions((int)dimension.x, height);
            this.Widget.MarkAsChanged();
        }

        public void AddDepth(int value)
        {
            // Adds to the current depth rather than setting it, so repeated calls accumulate and a
            // negative value lowers the depth.
            this.Widget.depth += value;
        }

        /// <summary>
        /// Sets the alpha.
        /// </summary>
        /// <param name="alpha">The alpha.</param>
        public void SetAlpha(float alpha)
        {
            this.Widget.alpha = alpha;
            
            // MarkAsChanged makes NGUI rebuild the widget so the new alpha is drawn.
            this.Widget.MarkAsChanged();
            
        }

        public float GetAlpha()
        {
            return this.Widget.alpha;
        }

        #endregion
    }
}
