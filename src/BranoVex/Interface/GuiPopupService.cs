/*
 * Shows popups one at a time. The first popup opened becomes ActivePopup, later requests wait in a
 * first-in, first-out queue, and a forced request clears the queue, queues itself and disables the
 * active popup. Controllers are registered under their concrete type, every base type and every
 * interface, and each registration hooks the popup's disabled event to OnPopupDisabled. When the
 * active popup is disabled, the next queued task is enabled; when a queued popup is disabled, its
 * pending tasks are dropped.
 */
using Toolbox.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Util;
using BranoVex.Util.Precondition;

namespace BranoVex.Interface {
    class GuiPopupService {
        /// <summary>
        /// Null when no popup is shown. It is set only in Enable and cleared in
        /// OpenNextQueuedPopup.
        /// </summary>
        public IGuiPopupController ActivePopup { get; private set; }

        private readonly Dictionary<Type, IGuiPopupController> popupControllers = new Dictionary<Type, IGuiPopupController>();
        private readonly List<TaskPopup> waitQueue = new List<TaskPopup>();

        private ControllerCommonPopupMessage commonPopupMessage;
        private ControllerCommonPopupConfirmation popupConfirmation;

        public Action<LoadingStatus> ShowSpinnerCallback;

        public GuiPopupService() { }

        #region API

        /// <summary>
        /// Gets the number of registered controllers.
        /// </summary>
        /// <returns>The controller count.</returns>
        public int GetControllerCount() {
            // This counts dictionary keys, not controllers. Each registration adds keys for the
            // concrete type, every base type up to object and every interface, and a shared key
            // such as object is overwritten by the latest controller.
            return popupControllers.Count();
        }

        /// <summary>
        /// Returns a copy of all registered controller
        /// </summary>
        /// <returns>All controllers copied in a list.</returns>
        public List<IGuiPopupController> GetControllers() {
            // Values has one entry per key, so a controller appears once for each type it was
            // registered under.
            return popupControllers.Values.ToList();
        }

        /// <summary>
        /// Check if the given popup type exists.
        /// </summary>
        /// <returns><c>true</c>, if controller was hased, <c>false</c> otherwise.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public bool HasController<T>() {
            return popupControllers.ContainsKey(typeof(T));
        }

        /// <summary>
        /// Gets the controller using the generic
        /// </summary>
        /// <returns>The controller.</returns>
        /// <typeparam name="T">The type of the controller.</typeparam>
        public IGuiPopupController GetController<T>() {
            // The indexer throws KeyNotFoundException if T was never registered; HasController<T>
            // can be checked first.
            return popupControllers[typeof(T)];
        }

        public bool IsPopupShown() {
            return ActivePopup != null;
        }

        public bool IsPopupOpen<T>() where T : IGuiPopupController {
            return IsPopupShown() && ActivePopup is T;
        }

        public void ClearWaitQueue() {
            waitQueue.Clear();
        }
        #endregion API

        #region Interface

        internal void RegisterController(IGuiPopupController popupController) {
            // Register type and all parent types of the popup.
            for (var type = popupController.GetType(); type != null && type != typeof(IGuiPopupController); type = type.BaseType) {
                // The walk goes up the base chain to object and stops at null. Assigning through
                // the indexer overwrites, so a base type shared by two popups maps to whichever
                // popup registered last.
                popupControllers[type] = popupController;
            }
            // And under its interfaces, so OpenPopup<IControllerPopupIAP> finds it too.
            foreach (var type in popupController.GetType().GetInterfaces()) {
                popupControllers[type] = popupController;
            }
            // When this popup is disabled, OnPopupDisabled decides whether to advance the queue or
            // prune it.
            popupController.RegisterDisabledEvent(() => OnPopupDisabled(popupController), false);
        }

        internal void RegisterCommonMessagePopup(ControllerCommonPopupMessage commonPopupMessage) {
            // A second registration fails this check, so the first message popup stays registered.
            Preconditions.CheckArgument(this.commonPopupMessage == null, "CommonMessagePopup is already registered!");

            this.commonPopupMessage = commonPopupMessage;
        }

        internal void RegisterConfirmationPopup(ControllerCommonPopupConfirmation popupConfirmation) {
            Preconditions.CheckArgument(this.popupConfirmation == null, "CommonConfirmationPopup is already registered!");

            this.popupConfirmation = popupConfirmation;
        }

        internal void ShowGenericPopup(IPopupCommonMessageData popupData, bool forceShow = false, Action<ControllerCommonPopupMessage> onEnabledCallback = null, Action onClosedCallback = null) {
            Open(commonPopupMessage,
                         () => {
                 // This setup runs inside the enable callback, not when the request is made. A
                 // request that waits in the queue therefore keeps popupData and applies it,
                 // together with the close callback, only when its turn comes.
                 commonPopupMessage.SetInformation(popupData);
                 if (onClosedCallback != null) {
                     commonPopupMessage.RegisterDisabledEvent(onClosedCallback, true);
                 }
                 if (onEnabledCallback != null) {
                     onEnabledCallback(commonPopupMessage);
                 }
             },
                         forceShow);
        }

        internal void ShowConfirmationPopup(IPopupCommonConfirmationData popupData, Action onConfirmAction, bool forceShow = false, Action<ControllerCommonPopupConfirmation> onEnabledCallback = null, Action onDeclineAction = null) {
            Open(popupConfirmation,
                () => {
                    popupConfirmation.SetInformation(popupData, onConfirmAction, onDeclineAction);

                    if (onEnabledCallback != null) {
                        onEnabledCallback(popupConfirmation);
                    }
                },
                forceShow);
        }

        /// <summary>
        /// No active popup means enable now. An active popup with forceShow means replace it.
        /// Otherwise the request is added to the end of the queue.
        /// </summary>
        private void Open(IGuiPopupController popupToOpen, Action onEnabledCallback = null, bool forceShow = false, bool showSpinner = false) {
            if (!IsPopupShown()) {
                Enable(popupToOpen, onEnabledCallback, showSpinner);
            } else if (forceShow) {
                ForceShowPopup(popupToOpen, onEnabledCallback, showSpinner);
            } else {
                QueuePopup(popupToOpen, onEnabledCallback, showSpinner);
            }
        }

        internal void Open<T>(Action<T> onEnabledCallback = null, bool forceShow = false, bool showSpinner = false) where T : IGuiPopupController {
            Action onEnableCallback = null;
            if (onEnabledCallback != null) {
                // The controller is looked up under typeof(T) and cast to T when the callback
                // runs. T must therefore be a registered type or interface, or the lookup below
                // throws.
                onEnableCallback = () => onEnabledCallback((T)popupControllers[typeof(T)]);
            }

            Open(popupControllers[typeof(T)], onEnableCallback, forceShow, showSpinner);
        }

        internal void Close<T>() where T : IGuiPopupController {
            // Close only disables the popup. The queue then advances through the disabled handler
            // hooked in RegisterController.
            IGuiPopupController popupToDisable = popupControllers[typeof(T)];
            popupToDisable.Disable();
        }
        #endregion Interface

        #region Internal

        private void ForceShowPopup(IGuiPopupController popupController, Action onEnabledCallback, bool showSpinner) {
            // The order matters. The queue is emptied first, the forced popup is added as its only
            // task, and then the active popup is disabled. For example, with A active and B and C
            // queued, forcing D leaves the queue as [D], and D opens once A's disabled handler
            // runs.
            ClearWaitQueue();
            QueuePopup(popupController, onEnabledCallback, showSpinner);
            ForceClosePopup();
        }

        private void ForceClosePopup() {
            if (ActivePopup != null) {
                Debug.Log("Force close popup: " + ActivePopup, Debug.Tag.NONE);
                ActivePopup.Disable();
            }
        }

        private void QueuePopup(IGuiPopupController popupToQueue, Action onEnabledCallback, bool showSpinner) {
            waitQueue.Add(new TaskPopup(popupToQueue, onEnabledCallback, showSpinner));
        }

        private void Enable(IGuiPopupController popupToEnable, Action OnEnabledCallback = null, bool showSpinner = false) {
            // At most one popup is active at a time; every path into Enable has already seen
            // ActivePopup as null.
            Preconditions.CheckArgument(ActivePopup == null, "Can't call GuiPopupService#Enable while a popup is active!");

            // ActivePopup is set before the popup's Enable runs. IsPopupShown is therefore already
            // true during enabling, and any Open made meanwhile is queued.
            ActivePopup = popupToEnable;

            var loadingStatus = popupToEnable.Enable(OnEnabledCallback);

            // The spinner gets the popup's loading status only if the task asked for it and a
            // spinner callback is set.
            if (showSpinner && ShowSpinnerCallback != null) {
                ShowSpinnerCallback.Invoke(loadingStatus);
            }
        }

        private void OnPopupDisabled(IGuiPopupController disabledPopup) {
            // The comparison is by reference, so only the active popup's close advances the queue.
            // A queued popup that is closed elsewhere loses all its pending tasks; for example,
            // disabling B turns the queue [B, C, B] into [C].
            if (ActivePopup == disabledPopup) {
                OpenNextQueuedPopup();
            } else {
                waitQueue.RemoveAll((wt) => wt.GuiPopupController == disabledPopup);
            }
        }

        /// <summary>
        /// Assumes ActivePopup is the popup which has just been closed.
        /// </summary>
        private void OpenNextQueuedPopup() {
            // ActivePopup is cleared first so that Enable's guard passes, and so that with an
            // empty queue no popup is reported as shown.
            ActivePopup = null;
            if (waitQueue.Count() > 0) {
                var nextTaskPopup = waitQueue[0];
                waitQueue.RemoveAt(0);
                Enable(nextTaskPopup.GuiPopupController, nextTaskPopup.OnEnabledCallback, nextTaskPopup.ShowSpinner);
            }
        }
        #endregion Internal

        /// <summary>
        /// An immutable record of a deferred Open request, replayed in order by
        /// OpenNextQueuedPopup.
        /// </summary>
        private class TaskPopup {
            public readonly IGuiPopupController GuiPopupController;
            public readonly Action OnEnabledCallback;
            public readonly bool ShowSpinner;
            public TaskPopup(IGuiPopupController guiPopupController, Action onEnabledCallback, bool showSpinner) {
                GuiPopupController = guiPopupController;
                OnEnabledCallback = onEnabledCallback;
                ShowSpinner = showSpinner;
            }
        }
    }
}
