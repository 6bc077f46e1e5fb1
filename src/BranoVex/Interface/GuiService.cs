/*
 * Keeps two registries: every registered view, popup and subview controller, and every subview
 * registration with its parent and public type. Each new controller or subview is matched against
 * the other list, so the link is made whichever side registers first. Initialize prepares the
 * internal view service and hands the popup service its spinner callback; the remaining calls
 * delegate to the two internal services and the view factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Interface.BackManager;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Common.Spinner;
using BranoVex.Util;

namespace BranoVex.Interface
{
    /// <summary>
    /// The one entry to views, popups and subviews: views go to GuiViewService, popups to
    /// GuiPopupService, loading to the view factory. Controllers that handle the back key are
    /// handed to the back button service whenever they are enabled.
    /// </summary>
    [Singleton]
    public class GuiService : IGuiService, InitializeDependency
    {
        private readonly GuiViewService viewService = new GuiViewService();
        private readonly GuiPopupService popupService = new GuiPopupService();
        private readonly IGuiViewFactory viewFactory;
        private readonly IServiceBackButton serviceBackButton;

        /// <summary>
        /// Every controller passed through AddController: views, popups and subviews, in
        /// registration order.
        /// </summary>
        private readonly List<IGuiViewController> controllers = new List<IGuiViewController>();
        /// <summary>
        /// Kept for good, so controllers registered later still receive earlier subviews.
        /// </summary>
        private readonly List<RegisteredSubview> subviews = new List<RegisteredSubview>();

        [Inject]
        public GuiService(IGuiViewFactory viewFactory, IServiceBackButton serviceBackButton)
        {
            this.viewFactory = viewFactory;
            this.serviceBackButton = serviceBackButton;
        }

        public void Initialize()
        {
            viewService.Initialize();
            // Hands the popup service ShowSpinner, which works only when a spinner controller is
            // registered with the view service.
            popupService.ShowSpinnerCallback = ShowSpinner;
        }

        public bool IsViewCached<T>()
        {
            // Checks only that the controller holds a loaded view; whether that view is open is
            // what IsViewOpen asks.
            return viewService.GetController<T>().View != null;
        }

        public bool IsViewOpen<T>() where T : IGuiViewController
        {
            return viewService.IsViewOpen<T>();
        }

        public bool IsPopupOpen<T>() where T : IGuiPopupController
        {
            return popupService.IsPopupOpen<T>();
        }

        public T GetController<T>() where T : IGuiViewController
        {
            return (T)viewService.GetController<T>();
        }

        public T GetPopupController<T>() where T : IGuiPopupController
        {
            return (T)popupService.GetController<T>();
        }

        public LoadingStatus LoadView(IGuiViewController guiViewController, Action<IGuiView> action)
        {
            return viewFactory.LoadView(guiViewController, action);
        }

        public void SetupPrecachedView(IGuiViewController guiViewController, Action<IGuiView> onLoaded)
        {
            viewFactory.SetupPrecachedView(guiViewController, onLoaded);
        }

        public LoadingStatus OpenView<T>(Action<T> onEnabledCallback = null, bool closeOthers = true) where T : IGuiViewController
        {
            return viewService.Open(onEnabledCallback, closeOthers);
        }

        public void EnableSubView<T, U>() where T : IGuiViewController where U : IGuiSubViewController
        {
            FindSubview<T, U>().Enable();
        }

        public void DisableSubView<T, U>() where T : IGuiViewController where U : IGuiSubViewController
        {
            FindSubview<T, U>().Disable();
        }

        public void ClearPopups()
        {
            // Queued popups are dropped first, then the one on screen is disabled; with none
            // active only the queue is cleared.
            popupService.ClearWaitQueue();
            if (popupService.ActivePopup != null)
            {
                popupService.ActivePopup.Disable();
            }
        }

        public List<IGuiPopupController> GetPopups()
        {
            return popupService.GetControllers();
        }

        public void ClosePopup<T>() where T : IGuiPopupController
        {
            popupService.Close<T>();
        }

        public void OpenPopup<T>(Action<T> onEnabledCallback = null, bool forceShow = false, bool showSpinner = false) where T : IGuiPopupController
        {
            popupService.Open(onEnabledCallback, forceShow, showSpinner);
        }

        public void ShowGenericPopup(IPopupCommonMessageData popupData, bool forceShow = false, Action<ControllerCommonPopupMessage> onEnabledCallback = null, Action onCloseCallback = null)
        {
            popupService.ShowGenericPopup(popupData, forceShow, onEnabledCallback, onCloseCallback);
        }

        public void ShowConfirmationPopup(IPopupCommonConfirmationData popupData, Action onConfirmAction, bool forceShow = false, Action<ControllerCommonPopupConfirmation> onEnabledCallback = null, Action onDeclineAction = null)
        {
            popupService.ShowConfirmationPopup(popupData, onConfirmAction, forceShow, onEnabledCallback, onDeclineAction);
        }

        public void RegisterView(IGuiViewController view)
        {
            viewService.RegisterController(view);
            AddController(view);
        }

        public void RegisterPopup(IGuiPopupController popup)
        {
            popupService.RegisterController(popup);
            // Popups go through the same AddController path as views, so they too get subviews and
            // the back-button hookup.
            AddController(popup);
        }

        /// <summary>
        /// The subview joins the SubViews of every controller, registered now or later, that is a
        /// parentView (class or interface).
        /// </summary>
        public void RegisterSubview(IGuiSubViewController subView, Type parentView, Type publicType)
        {
            subviews.Add(new RegisteredSubview(subView, parentView, publicType));
            // Matching uses each controller's runtime type, so a parentView interface matches
            // every registered controller implementing it; the indexer replaces any subview
            // already stored under publicType.
            foreach (IGuiViewController controller in controllers.Where(parentView.IsInstanceOfType))
            {
                controller.SubViews[publicType] = subView;
            }
            // The subview joins the controller list too, so it can be a parent of later subviews
            // and, if it handles the back key, gets the same hookup.
            AddController(subView);
        }

        public void RegisterCommonMessagePopup(ControllerCommonPopupMessage controllerCommonPopupMessage)
        {
            // Registered with the popup service only, not through AddController, so this popup
            // gets no subviews and no back-button hookup from here.
            popupService.RegisterCommonMessagePopup(controllerCommonPopupMessage);
        }

        public void RegisterConfirmationPopup(ControllerCommonPopupConfirmation controllerCommonPopupConfirmation)
        {
            popupService.RegisterConfirmationPopup(controllerCommonPopupConfirmation);
        }

        public void ExecuteWhenViewIsEnabled<T>(Action actionToExecute) where T : IGuiViewController
        {
            viewService.GetController<T>().ExecuteWhenEnabled(actionToExecute);
        }

        public void ExecuteWhenPopupIsEnabled<T>(Action actionToExecute) where T : IGuiPopupController
        {
            popupService.GetController<T>().ExecuteWhenEnabled(actionToExecute);
        }

        public void RegisterViewOnDisabledEvent<T>(Action onDisabled, bool notifyOnce = false) where T : IGuiViewController
        {
            viewService.GetController<T>().RegisterDisabledEvent(onDisabled, notifyOnce);
        }

        public void RegisterViewOnEnabledEvent<T>(Action onEnabled, bool notifyOnce = false) where T : IGuiViewController
        {
            viewService.GetController<T>().RegisterEnabledEvent(onEnabled, notifyOnce);
        }

        public void RegisterPopupOnDisabledEvent<T>(Action onDisabled, bool notifyOnce = false) where T : IGuiPopupController
        {
            popupService.GetController<T>().RegisterDisabledEvent(onDisabled, notifyOnce);
        }

        public void RegisterPopupOnEnabledEvent<T>(Action onEnabled, bool notifyOnce = false) where T : IGuiPopupController
        {
            popupService.GetController<T>().RegisterEnabledEvent(onEnabled, notifyOnce);
        }

        private void AddController(IGuiViewController controller)
        {
            controllers.Add(controller);
            // Example: subview S registered with parent type IX and public type IY; a controller
            // implementing IX registered afterwards gets SubViews[IY] = S here.
            foreach (RegisteredSubview subview in subviews.Where(s => s.ParentType.IsInstanceOfType(controller)))
            {
                controller.SubViews[subview.PublicType] = subview.Controller;
            }

            IBackButtonHandler backButtonHandler = controller as IBackButtonHandler;
            if (backButtonHandler != null)
            {
                // Registration is deferred to the enabled event, so the handler reaches the back
                // button service only once the controller is enabled, not at registration time.
                controller.RegisterEnabledEvent(() => serviceBackButton.RegisterBackButtonHandler(backButtonHandler));
            }
        }

        private IGuiSubViewController FindSubview<T, U>()
        {
            // The check uses the type argument T, not a controller instance, so T must be the
            // parent type or derive from or implement it, while the public type must equal U
            // exactly; the earliest matching registration wins, and First throws
            // InvalidOperationException when none matches.
            return subviews.First(s => s.PublicType == typeof(U) && s.ParentType.IsAssignableFrom(typeof(T))).Controller;
        }

        private void ShowSpinner(LoadingStatus loadingStatus)
        {
            // Without a registered spinner controller the call does nothing.
            if (viewService.HasController<ControllerCommonSpinner>())
            {
                ControllerCommonSpinner spinner = (ControllerCommonSpinner)viewService.GetController<ControllerCommonSpinner>();
                // The status is set before Enable, so it is already in place when the spinner is
                // enabled.
                spinner.SetLoadingStatus(loadingStatus);
                spinner.Enable();
            }
        }

        /// <summary>
        /// One RegisterSubview call, kept so later controllers can be matched against it.
        /// </summary>
        private class RegisteredSubview
        {
            public readonly IGuiSubViewController Controller;
            public readonly Type ParentType;
            public readonly Type PublicType;

            public RegisteredSubview(IGuiSubViewController controller, Type parentType, Type publicType)
            {
                Controller = controller;
                ParentType = parentType;
                PublicType = publicType;
            }
        }
    }
}
