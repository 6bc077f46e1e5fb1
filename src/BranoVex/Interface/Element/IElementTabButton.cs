/*
 * Tab group contract bound to an NGUI implementation: each tab button is registered with its own
 * callback, optionally removed after it fires, and a tab can be selected directly.
 */
using CmnTools.Suice;

using System;

using UnityEngine;

using BranoVex.Interface.Element.NGUI;


namespace BranoVex.Interface.Element {

    [ImplementedBy(typeof(NGUIElementTabButton))]
    public interface IElementTabButton : IGuiElement {
        void RegisterTab(IElementButton tab, Action<IGuiElement> callback, bool removeAfterFired = false);
        void UnregisterTab (IElementButton tab, Action<IGuiElement> callback);
        void SelectTab(IElementButton tab);
    }
}
