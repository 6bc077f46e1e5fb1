using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Util;
using UnityEngine;

namespace BranoVex.Interface
{
    /// <summary>
    /// Base of every screen controller. The first Enable loads the view, sets it up (SetupInterface,
    /// SetupSubViews, RegisterClickHandler) and shows it; the controller is enabled while its view
    /// is active.
    /// </summary>
    public abstract class GuiViewController : IGuiViewController, InitializeDependency
    {
        private readonly List<KeyValuePair<Action, bool>> enabledCallbacks = new List<KeyValuePair<Action, bool>>();
        private readonly List<KeyValuePair<Action, bool>> disabledCallbacks = new List<KeyValuePair<Action, bool>>();
        private readonly List<KeyValuePair<Action, bool>> destroyedCallbacks = new List<KeyValuePair<Action, bool>>();
        private readonly DataContainer<InterfaceLayer> interfaceLayerData = new DataContainer<InterfaceLayer>(InterfaceLayer.DefaultInterface);
        private LoadingStatus viewLoadingStatus;
        private bool precachedNotShown;

        protected GuiViewController(IGuiService guiService)
        {
            GuiService = guiService;
            SubViews = new Dictionary<Type, IGuiSubViewController>();
        }

        protected IGuiService GuiService { get; private set; }

        public IGuiView View { get; set; }

        /// <summary>
        /// Filled by the GUI service with the subviews registered under this controller's type.
        /// </summary>
        public Dictionary<Type, IGuiSubViewController> SubViews { get; set; }

        /// <summary>
        /// A precached view stays as the scene has it (the notification bars are always there), but it
        /// counts as open only once it has been shown.
        /// </summary>
        public bool Enabled
        {
            get { return View != null && View.IsActive && !precachedNotShown; }
        }

        public DataContainer<InterfaceLayer> InterfaceLayerData
        {
            get { return interfaceLayerData; }
        }

        public abstract Enum GetViewName();

        public virtual void Initialize()
        {
            GuiService.RegisterView(this);
        }

        public void UpdateInterfaceLayer(InterfaceLayer interfaceLayer)
        {
            InterfaceLayerData.Data = interfaceLayer;
        }

        /// <summary>
        /// Takes the view already in the scene under the layer root.
        /// </summary>
        protected void SetupPrecachedView()
        {
            GuiService.SetupPrecachedView(this, view =>
            {
                View = view;
                precachedNotShown = true;
                SetupView();
            });
        }

        /// <summary>
        /// Subviews first: a controller's SetupInterface may already fill its subviews (the invite popup loads its list).
        /// </summary>
        protected virtual void SetupView()
        {
            SetupSubViews();
            SetupInterface();
            RegisterClickHandler();
        }

        protected virtual void SetupInterface()
        {
        }

        protected virtual void RegisterClickHandler()
        {
        }

        public void SetupSubViews()
        {
            foreach (IGuiSubViewController subView in SubViews.Values.ToList())
            {
                subView.SetView(View.GetSubView(subView.GetViewName()));
                // A subview that hid itself while it was set up stays hidden.
                if (subView.Enabled)
                {
                    subView.Enable();
                }
            }
        }

        protected U GetSubViewController<U>() where U : IGuiSubViewController
        {
            return (U)SubViews[typeof(U)];
        }

        protected T RegisterMappedSubview<T>(IGuiView view, Enum elementName, params object[] dependencies) where T : GuiMappedSubviewController
        {
            if (dependencies.Length == 0) dependencies = new object[] { GuiService };
            T subviewController = (T)Activator.CreateInstance(typeof(T), dependencies);
            subviewController.MapSubview(elementName, GetType());
            subviewController.SetView(view.GetSubView(elementName));
            subviewController.Enable(null);
            return subviewController;
        }

        protected virtual void OnEnabled()
        {
        }

        protected virtual void OnDisabled()
        {
        }

        protected virtual void OnDestroyed()
        {
        }

        /// <summary>
        /// Loads the view on the first call (a second call while loading gets the same status),
        /// then shows it and runs the enabled callbacks.
        /// </summary>
        public virtual LoadingStatus Enable(Action onEnabledCallback = null)
        {
            if (onEnabledCallback != null)
            {
                RegisterEnabledEvent(onEnabledCallback, true);
            }

            if (View == null)
            {
                return viewLoadingStatus ?? (viewLoadingStatus = GuiService.LoadView(this, view =>
                {
                    viewLoadingStatus = null;
                    View = view;
                    SetupView();
                    Show();
                }));
            }

            Show();
            return LoadingStatus.COMPLETED_LOADING_STATUS("GuiView_" + GetViewName());
        }

        private void Show()
        {
            precachedNotShown = false;
            View.SetActive(true);
            OnEnabled();
            Broadcast(enabledCallbacks);
        }

        public virtual void Disable()
        {
            if (!Enabled)
            {
                return;
            }

            View.SetActive(false);
            OnDisabled();
            Broadcast(disabledCallbacks);
        }

        public virtual void Destroy()
        {
            OnDestroyed();
            if (View != null)
            {
                View.DestroyGameObject();
                View = null;
            }
            BroadcastDestroyedCallbacks();
        }

        protected void BroadcastDestroyedCallbacks()
        {
            Broadcast(destroyedCallbacks);
        }

        /// <summary>
        /// Hook for the back key; does nothing unless overridden.
        /// </summary>
        public virtual void OnBack()
        {
        }

        public void SetActive(bool active)
        {
            View.SetActive(active);
        }

        public virtual void SetParent(Transform transform)
        {
            View.SetParent(transform);
        }

        public ITweenActions Tween(float tweenTimeSeconds)
        {
            return View.Tween(tweenTimeSeconds);
        }

        /// <summary>
        /// Runs now when enabled, else once on the next enable.
        /// </summary>
        public void ExecuteWhenEnabled(Action actionToExecute)
        {
            if (Enabled)
            {
                actionToExecute();
            }
            else
            {
                RegisterEnabledEvent(actionToExecute, true);
            }
        }

        public void RegisterEnabledEvent(Action onEnableCallback, bool oneTimeOnly = false)
        {
            enabledCallbacks.Add(new KeyValuePair<Action, bool>(onEnableCallback, oneTimeOnly));
        }

        public void RegisterDisabledEvent(Action onDisableCallback, bool oneTimeOnly = false)
        {
            disabledCallbacks.Add(new KeyValuePair<Action, bool>(onDisableCallback, oneTimeOnly));
        }

        public void RegisterDestroyedEvent(Action onDestroyedCallback, bool oneTimeOnly = false)
        {
            destroyedCallbacks.Add(new KeyValuePair<Action, bool>(onDestroyedCallback, oneTimeOnly));
        }

        /// <summary>
        /// One-shot callbacks are dropped before any runs, so a callback may register new ones.
        /// </summary>
        private static void Broadcast(List<KeyValuePair<Action, bool>> callbacks)
        {
            List<KeyValuePair<Action, bool>> toRun = callbacks.ToList();
            callbacks.RemoveAll(callback => callback.Value);
            foreach (KeyValuePair<Action, bool> callback in toRun)
            {
                callback.Key();
            }
        }
    }
}
