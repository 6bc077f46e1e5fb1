/*
 * Manages a row of DataTab entries: Awake runs SetupButton on each tab's button, SelectTab gives
 * the chosen tab a different enabled state from the others, and callbacks are registered on the
 * tab whose button matches.
 */
using BranoVex.Interface.Views;
using UnityEngine;
using System;
using System.Linq;
using BranoVex.Interface.Element;
using BranoVex.Interface.UGUI;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    public class UGUIElementTabButton : GuiElement, IElementTabButton
    {
        public UGUIElementButton defaultTab;
        public DataTab[] Tabs;

        public void SelectDefaultTab()
        {
            SelectTab(defaultTab);
        }

        /// <summary>
        /// The matching tab gets SetEnabled(false) and all others get SetEnabled(true);
        /// SelectDefaultTab is not called from Awake, so callers select the default themselves.
        /// </summary>
        public void SelectTab(IElementButton tab)
        {
            for (int i = 0; i < Tabs.Length; i++)
            {
                Tabs[i].SetEnabled(!Tabs[i].Button.Equals(tab));
            }
        }

        /// <summary>
        /// Single throws unless exactly one tab's button equals the argument.
        /// </summary>
        public void RegisterTab(IElementButton tab, Action<IGuiElement> callback, bool removeAfterFired = false)
        {
            Tabs.Single(x => x.Button.Equals(tab))
                .Register(callback, removeAfterFired);
        }

        public void UnregisterTab(IElementButton tab, Action<IGuiElement> callback)
        {
            Tabs.Single(x => x.Button.Equals(tab))
                .Unregister(callback);
        }

        protected override void Awake()
        {
            base.Awake();
            for (int i = 0; i < Tabs.Length; i++)
            {
                Tabs[i].Button.SetupButton();
            }
        }
    }
}
