/*
 * Adapts the list controller to a scroll view. Items are parented to the scroll manager's content
 * transform. After item changes both the content and the scroll position are refreshed, while a
 * filter change refreshes only the content.
 */
using BranoVex.Interface.Element;
using UnityEngine;

namespace BranoVex.Interface {
    [RequireComponent(typeof(UIGrid))]
    [RequireComponent(typeof(GuiElement))]
    public abstract class GuiScrollListController<T> : GuiListController<T> where T : GuiPoolItemController {
        // SERVICES:
        protected readonly IElementScroll ScrollManager;

        #region Constructor
        protected GuiScrollListController (IElementScroll scrollManager) {
            ScrollManager = scrollManager;
        }
        #endregion Constructor

        #region API
        public void ResetScrollPosition() {
            ScrollManager.ResetPosition();
        }

        public void UpdateScrollPosition() {
            ScrollManager.UpdateScrollPosition();
        }
        #endregion API

        protected override Transform GetParent() {
            return ScrollManager.GetContentTransform();
        }

        /// <summary>
        /// The base UpdateItems calls this after its filter and sort passes, so the content is
        /// refreshed from the final order and visibility.
        /// </summary>
        protected override void OnUpdateItems() {
            ScrollManager.UpdateContent();
            ScrollManager.UpdateScrollPosition();
        }

        protected override void OnUpdateFilter() {
            ScrollManager.UpdateContent();
        }
    }
}
