namespace BranoVex.Interface.Element.NGUI
{
    using BranoVex.Util.AspectRatio;
    using System;

    using UnityEngine;

    /// <summary>
    /// NGUI drag item that can move a different transform and collider than its own.
    /// </summary>
    public class NGUIDragDropItemWrapper : UIDragDropItem
    {
        #region Fields

        /// <summary>
        /// The parent
        /// </summary>
        private Transform parent;

        /// <summary>
        /// The collider
        /// </summary>
        private Collider collider;

        /// <summary>
        /// The aspect ratio settings.
        /// </summary>
        private AspectRatioSettings setting;

        private float scaleX = 1;
        private float scaleY = 1;
        #endregion

        /// <summary>
        /// The on state changed.
        /// </summary>
        public event Action<bool> OnDragStateUpdated;

        #region Properties

        /// <summary>
        /// Gets or sets the parent transform.
        /// </summary>
        public Transform ParentTransform
        {
            get
            {
                return this.parent;
            }

            set
            {
                this.parent = value;
            }
        }

        /// <summary>
        /// The collider.
        /// </summary>
        public Collider Collider
        {
            get
            {
                return this.collider;
            }

            set
            {
                this.collider = value;
            }
        }
        #endregion

        #region Overrides of UIDragDropItem

        /// <summary>
        /// The overrides are applied after base Start has set up the defaults, so they replace
        /// them.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            if (this.parent)
            {
                this.mTrans = this.parent;
            }

            if (this.collider)
            {
                this.mCollider = this.collider;
            }
        }

        /// <summary>
        /// Divides the delta by the screen scale and the parent scale, so the item follows the
        /// pointer; for example a scale of 2 halves the delta. A missing parent or setting counts
        /// as a scale of 1.
        /// </summary>
        protected override void OnDragDropMove(Vector3 delta)
        {
            float screenX = 1;
            float screenY = 1;
            if (this.setting != null)
            {
                screenX = this.setting.CurrentSetting.Scale.x;
                screenY = this.setting.CurrentSetting.Scale.y;
            }

            Vector3 parentScale = this.parent != null ? this.parent.localScale : Vector3.one;
            delta.x *= (1 / screenX) * (1 / parentScale.x);
            delta.y *= (1 / screenY) * (1 / parentScale.y);
            base.OnDragDropMove(delta);
        }

        /// <summary>
        /// Process drag and drop start
        /// </summary>
        protected override void OnDragDropStart()
        {
            // The scale settings are fetched again at each drag start, before any move uses them.
            this.setting = this.GetComponentInParent<AspectRatioSettings>();
            base.OnDragDropStart();
            if (this.OnDragStateUpdated != null)
            {
                this.OnDragStateUpdated(true);
            }
        }

        protected override void OnDragDropRelease(GameObject surface)
        {
            base.OnDragDropRelease(surface);
            if (this.OnDragStateUpdated != null)
            {
                this.OnDragStateUpdated(false);
            }
        }

        #endregion
    }
}
