/*
 * Keeps a registry of view controllers keyed by type and opens views through it.
 * RegisterController files a controller under its concrete type and each base class. Open marks
 * the requested controller as ActiveView and enables it. When loading finishes, it either hands
 * the controller to the callback and disables the other open default-layer controllers, or
 * disables the loaded one if a later Open has since replaced ActiveView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cmn.Utilities;
using CmnTools.Suice;
using BranoVex.Util;
using UnityEngine;

namespace BranoVex.Interface
{
    public class GuiViewService : InitializeDependency
    {
        public GuiViewService()
        {
        }

        public void Initialize()
        {
            ViewObj = GameObject.FindGameObjectWithTag(InterfaceLayer.DefaultInterface.ToString());
        }

        public bool IsViewOpen<T>()
        where T : IGuiViewController
        {
            // The dictionary indexer throws KeyNotFoundException for an unregistered T, so check
            // HasController first when unsure.
            return this.GetController<T>().Enabled;
        }

        public Transform GetTransform()
        {
            return ViewObj.transform;
        }

        public int GetControllerCount()
        {
            // Counts type keys, not controllers: one controller registered under three types in
            // its hierarchy adds three.
            return viewControllers.Count();
        }

        public bool HasController<T>()
        {
            return viewControllers.ContainsKey(typeof(T));
        }

        public IGuiViewController GetController<T>()
        {
            return viewControllers[typeof(T)];
        }

        internal void RegisterController(IGuiViewController viewController)
        {
            Type viewType = viewController.GetType();

            // Walks up BaseType until null. A base type shared by two controllers ends up mapped
            // to whichever was registered last.
            while (viewType != null && viewType != typeof(IGuiViewController))
            {
                viewControllers[viewType] = viewController;
                viewType = viewType.BaseType;
            }
        }

        public LoadingStatus Open<T>(Action<T> onEnabledCallback = null, bool closeOthers = true)
        where T : IGuiViewController
        {
            IGuiViewController loadedControllerInstance;
            // ActiveView is set before Enable starts, so a second Open during the load replaces
            // it, and OnViewLoaded then sees the mismatch.
            ActiveView = loadedControllerInstance = viewControllers[typeof(T)];

            return ActiveView.Enable(() => OnViewLoaded(loadedControllerInstance, onEnabledCallback, closeOthers));
        }

        private void OnViewLoaded<T>(IGuiViewController loadedControllerInstance, Action<T> onEnabledCallback, bool closeOthers)
        where T : IGuiViewController
        {
            // If ActiveView is no longer a T, a newer Open has won, so this load's controller is
            // disabled and the callback never runs.
            if (ActiveView is T)
            {
                if (onEnabledCallback != null)
                {
                    onEnabledCallback((T)loadedControllerInstance);
                }

                if (closeOthers)
                {
                    // Only enabled controllers on the DefaultInterface layer other than ActiveView
                    // are closed. ToList takes a snapshot of them before any Disable runs, and one
                    // controller listed under several types is disabled once per entry.
                    foreach (IGuiViewController viewController in viewControllers.Where((v) => v.Value.Enabled && v.Value != ActiveView && v.Value.InterfaceLayerData.Data == InterfaceLayer.DefaultInterface)
                                                                                 .Select((v) => v.Value)
                                                                                 .ToList())
                    {
                        viewController.Disable();
                    }
                }
            }
            else
            {
                loadedControllerInstance.Disable();
            }
        }

        public GameObject ViewObj { get; private set; }

        public IGuiViewController ActiveView { get; private set; }

        private readonly Dictionary<Type, IGuiViewController> viewControllers = new Dictionary<Type, IGuiViewController>();
    }
}
