namespace BranoVex.Interface.Element.NGUI
{
    using System;

    using UnityEngine;

    /// <summary>
    /// Listens for dragged items entering this element.
    /// </summary>
    public class NGUIDraggedItemListener : GuiElement, IElementDraggedItemListener
    {
        #region Fields

        /// <summary>
        /// The on dragged item entered.
        /// </summary>
        private event Action<GameObject> onDraggedItemEntered;

        #endregion

        #region Others

        /// <summary>
        /// Handles a dragged item moving over this element.
        /// </summary>
        /// <param name="go">The go.</param>
        private void OnDragOver(GameObject go)
        {
            // NGUI message; it fires on every drag-over, not only the first time an item enters.
            if (this.onDraggedItemEntered != null)
            {
                this.onDraggedItemEntered(go);
            }
        }

        /// <summary>
        /// Registers the dragged item entered listener.
        /// </summary>
        /// <param name="draggedItemListener">The dragged item listener.</param>
        public void RegisterDraggedItemEnteredListener(Action<GameObject> draggedItemListener)
        {
            this.onDraggedItemEntered += draggedItemListener;
        }

        /// <summary>
        /// Removes the dragged item entered listener.
        /// </summary>
        /// <param name="draggedItemListener">The dragged item listener.</param>
        public void RemoveDraggedItemEnteredListener(Action<GameObject> draggedItemListener)
        {
            this.onDraggedItemEntered -= draggedItemListener;
        }
        #endregion
    }
}
