/*
 * Base controller for an item whose view is handed in at construction; the view is stored and
 * activated at once, and the item has no view name. Initialize sets up the interface through the
 * OnSetupInterface hook and registers click handling. Destroy deactivates the view, runs
 * OnDestroyed and then broadcasts the destroyed callbacks, in that order. The remaining members
 * read the size from the view's RectTransform sizeDelta or pass position and scale calls on to the
 * view.
 */
using System;
using BranoVex.Util;
using UnityEngine;

namespace BranoVex.Interface {
    public abstract class GuiPoolItemController : GuiViewController, IGuiPoolItemController {
        public int Index { get; set; }

        protected GuiPoolItemController(IGuiService guiService, IGuiView guiView) : base(guiService) {
            View = guiView;
            // The view is active as soon as the controller exists, before Initialize has run.
            guiView.SetActive(true);
        }

        /// <summary>
        /// sizeDelta equals the drawn size only when the anchors are not stretched. With stretched
        /// anchors it is the offset from the size the parent gives.
        /// </summary>
        public float Width {
            get { return View.RectTransform.sizeDelta.x; }
        }

        public float Height {
            get { return View.RectTransform.sizeDelta.y; }
        }

        public override Enum GetViewName() {
            return null;
        }

        public override void Initialize() {
            SetupInterface();

            RegisterClickHandler();
        }

        protected override void SetupInterface() {
            OnSetupInterface();
        }

        public override void Destroy() {
            // Destroy does not call the base implementation. The view is only deactivated here
            // before the hook and the callbacks run.
            View.SetActive(false);
            OnDestroyed();
            BroadcastDestroyedCallbacks();
        }

        protected virtual void OnSetupInterface() { }

        #region DynamicView Methods

        public void ResetLocalScale() {
            View.ResetLocalScale();
        }

        public float GetLocalPositionX() {
            return View.GetLocalPositionX();
        }

        public float GetLocalPositionY() {
            return View.GetLocalPositionY();
        }

        public Vector3 GetLocalPosition() {
            return View.GetLocalPosition();
        }

        public float GetGlobalPositionY() {
            return View.GetGlobalPositionY();
        }

        public void SetGlobalPositionY(float posY) {
            View.SetGlobalPositionY(posY);
        }

        public void SetLocalPositionY(float posY) {
            View.SetLocalPositionY(posY);
        }

        public void SetLocalPositionZ(float posZ) {
            View.SetLocalPositionZ(posZ);
        }
        #endregion DynamicView Methods
    }
}
