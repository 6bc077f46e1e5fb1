/*
 * Base controller for a subview that is attached to a view supplied from outside and mapped to a
 * parent controller type under a name. SetView accepts the view once, then sets up the interface,
 * the subviews and click handling. MapSubview stores the name and registers this controller with
 * the gui service under the parent type. Enable activates the view, runs SetupView only on the
 * first enable, calls OnEnabled and returns an already completed loading status.
 */
using System;
using UnityEngine;
using BranoVex.Util;

namespace BranoVex.Interface {
    public abstract class GuiMappedSubviewController : GuiViewController, IGuiSubViewController {

        #region Fields

        private bool isInitialized = false;

        private Enum ViewName;
        #endregion Fields

        #region GuiSubView

        protected GuiMappedSubviewController(IGuiService guiService) : base(guiService) { }

        public event Action<Type> OpenCallback;
        public event Action<Type> CloseCallback;
        public event Action<Type> OpenQueueCallback;
        public event Action<Type> CloseQueueCallback;

        public void SetView(IGuiView view) {
            // A second call is logged and ignored, so the first view and its handlers stay in
            // place.
            if (View != null) { Debug.Log("Can't set GuiSubView twice!"); return; }

            View = view;
            SetupInterface();
            SetupSubViews();
            RegisterClickHandler();
        }
        #endregion GuiSubView

        //Mapped Subviews

        #region API

        public void MapSubview(Enum viewName, Type parentType) {
            ViewName = viewName;
            GuiService.RegisterSubview(this, parentType, GetType());
        }
        #endregion API

        #region GuiViewController Implementation

        public override LoadingStatus Enable(Action onEnabledCallback = null) {
            if (onEnabledCallback != null) {
                RegisterEnabledEvent(onEnabledCallback, false);
            }

            View.SetActive(true);

            if (!isInitialized) {
                SetupView();
                isInitialized = true;
            }

            OnEnabled();

            // The status is labelled with GuiView_ followed by the name stored by MapSubview. If
            // MapSubview was never called, that name is null.
            return LoadingStatus.COMPLETED_LOADING_STATUS("GuiView_" + GetViewName());
        }

        public override Enum GetViewName() {
            return ViewName;
        }

        [Obsolete()]
        protected override void SetupView() { }

        [Obsolete()]
        public override void Initialize() { }

        #endregion GuiViewController Implementation
    }
}
