/*
 * Draggable element that passes an optional parent transform and collider to the required
 * drag-drop wrapper on the same object. It also lets callers subscribe to the wrapper's drag-start
 * and release notifications.
 */
namespace BranoVex.Interface.Element.NGUI
{
    using System;

    using UnityEngine;

    /// <summary>
    /// NGUI draggable item
    /// </summary>

    [RequireComponent(typeof(NGUIDragDropItemWrapper))]
    public class NGUIDraggableItem : GuiElement, IElementDraggableItem
    {
        #region Fields

        private NGUIDragDropItemWrapper dragDropItemWrapper;

        public Transform parentTransform;
        public Collider collider;

        #endregion

        #region Overrides of Awake

        protected override void Awake()
        {
            base.Awake();

            this.dragDropItemWrapper = this.gameObject.GetComponent<NGUIDragDropItemWrapper>();
            // Awake runs before the wrapper's Start, which is where the wrapper adopts these
            // values, so setting them here affects dragging. If a field is left unset, the wrapper
            // keeps its own transform and collider.
            if (this.parentTransform)
            {
                this.dragDropItemWrapper.ParentTransform = this.parentTransform;
            }

            if (this.collider)
            {
                this.dragDropItemWrapper.Collider = this.collider;
            }
        }

        #endregion

        #region Implementation of IElementDraggableItem

        /// <summary>
        /// Registers the drag state listener.
        /// </summary>
        /// <param name="onDragAction">The on drag action.</param>
        public void RegisterDragStateListener(Action<bool> onDragAction)
        {
            // Listeners receive true when a drag starts and false when it is released.
            this.dragDropItemWrapper.OnDragStateUpdated += onDragAction;
        }

        /// <summary>
        /// Removes the drag state listener.
        /// </summary>
        /// <param name="onDragAction">The on drag action.</param>
        public void RemoveDragStateListener(Action<bool> onDragAction)
        {
            this.dragDropItemWrapper.OnDragStateUpdated -= onDragAction;
        }

        #endregion
    }
}
