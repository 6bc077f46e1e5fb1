/*
 * The base controller for a GUI view. It holds the view's IGuiView and Type-keyed subviews,
 * enables with LoadingStatus and an optional callback, and disables or destroys the view. Callers
 * can register enabled, disabled and destroyed handlers or run an action once the view is enabled.
 */
using System;
using System.Collections.Generic;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Util;
using UnityEngine;

namespace BranoVex.Interface
{
    public interface IGuiViewController
    {
        IGuiView View { get; set; }
        void ExecuteWhenEnabled(Action actionToExecute);
        Dictionary<Type, IGuiSubViewController> SubViews { get; set; }
        
        bool Enabled { get; }
        Enum GetViewName();
        LoadingStatus Enable(Action onEnabledCallback = null);
        DataContainer<InterfaceLayer> InterfaceLayerData { get; }
        /// <summary>
        /// oneTimeOnly defaults to false in all three register methods.
        /// </summary>
        void RegisterEnabledEvent(Action onEnableCallback, bool oneTimeOnly = false);
        void RegisterDisabledEvent(Action onDisableCallback, bool oneTimeOnly = false);
        void RegisterDestroyedEvent(Action onDestroyedCallback, bool oneTimeOnly = false);
        void Disable();
        void Destroy();

        void SetupSubViews();
        void Initialize();
        void SetParent(Transform transform);
        ITweenActions Tween(float tweenTimeSeconds);

    }
}
