/*
 * Acts as the central GUI registry and navigator. Views, popups and subviews are registered with
 * it, then loaded, opened, closed or fetched by controller type. It shows the shared message and
 * confirmation popups from popup data. It also lets callers run an action when a view or popup is
 * enabled, or register enable and disable handlers by type.
 */
using System;
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Util;

namespace BranoVex.Interface
{
    [ImplementedBy(typeof(GuiService))]
    public interface IGuiService
    {
        bool IsViewCached<T>();
        bool IsViewOpen<T>() where T : IGuiViewController;
        bool IsPopupOpen<T>() where T : IGuiPopupController;

        T GetController<T>() where T : IGuiViewController;
        T GetPopupController<T>() where T : IGuiPopupController;
        LoadingStatus LoadView(IGuiViewController guiViewController, Action<IGuiView> action);
        void SetupPrecachedView(IGuiViewController guiViewController, Action<IGuiView> onLoaded);
        /// <summary>
        /// closeOthers defaults to true unless false is passed, and the callback receives the typed
        /// controller.
        /// </summary>
        LoadingStatus OpenView<T>(Action<T> onEnabledCallback = null, bool closeOthers = true) where T : IGuiViewController;
        void EnableSubView<T, U>() where T : IGuiViewController where U : IGuiSubViewController;
        void DisableSubView<T, U>() where T : IGuiViewController where U : IGuiSubViewController;

        void ClearPopups();
        List<IGuiPopupController> GetPopups();
        void ClosePopup<T>() where T : IGuiPopupController;
        /// <summary>
        /// forceShow and showSpinner both default to false, and the callback receives the typed
        /// popup controller.
        /// </summary>
        void OpenPopup<T>(Action<T> onEnabledCallback = null, bool forceShow = false, bool showSpinner = false) where T : IGuiPopupController;
        void ShowGenericPopup(IPopupCommonMessageData popupData, bool forceShow = false, Action<ControllerCommonPopupMessage> onEnabledCallback = null, Action onCloseCallback = null);
        /// <summary>
        /// Only the popup data and the confirm action are required; the enabled callback and the
        /// decline action default to null.
        /// </summary>
        void ShowConfirmationPopup(IPopupCommonConfirmationData popupData, Action onConfirmAction, bool forceShow = false, Action<ControllerCommonPopupConfirmation> onEnabledCallback = null, Action onDeclineAction = null);

        void RegisterView(IGuiViewController view);
        void RegisterPopup(IGuiPopupController popup);
        /// <summary>
        /// The subview comes with its parent view type and a public type; view controllers hold
        /// subviews in the Type-keyed SubViews dictionary.
        /// </summary>
        void RegisterSubview(IGuiSubViewController subView, Type parentView, Type publicType);
        void RegisterCommonMessagePopup(ControllerCommonPopupMessage controllerCommonPopupMessage);
        void RegisterConfirmationPopup(ControllerCommonPopupConfirmation controllerCommonPopupConfirmation);

        void ExecuteWhenViewIsEnabled<T>(Action actionToExecute) where T : IGuiViewController;
        void ExecuteWhenPopupIsEnabled<T>(Action actionToExecute) where T : IGuiPopupController;
        /// <summary>
        /// With notifyOnce set, the handler is dropped after its first call.
        /// </summary>
        void RegisterViewOnDisabledEvent<T>(Action onDisabled, bool notifyOnce = false) where T : IGuiViewController;
        void RegisterViewOnEnabledEvent<T>(Action onEnabled, bool notifyOnce = false) where T : IGuiViewController;
        void RegisterPopupOnDisabledEvent<T>(Action onDisabled, bool notifyOnce = false) where T : IGuiPopupController;
        void RegisterPopupOnEnabledEvent<T>(Action onEnabled, bool notifyOnce = false) where T : IGuiPopupController;
    }
}
