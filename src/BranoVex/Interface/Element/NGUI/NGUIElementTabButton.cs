/*
 * Controls tabs through DataTab entries, each pairing a button with the elements it shows. Awake
 * sets up every tab button, and SelectTab hands each tab an enabled flag. Callbacks are routed to
 * the single tab whose button matches.
 */
using System;
using System.Linq;
using BranoVex.Interface.Element.UGUI;

namespace BranoVex.Interface.Element.NGUI
{
	public sealed class NGUIElementTabButton:
		GuiElement,
		IElementTabButton
	{
        public NGUIElementButton DefaultTab;
        public DataTab[] Tabs;
	    private int awakeCount;

	    private void HandleOnAwakeCallback(IGuiElement el)
	    {
	        // Selects the default tab once this has been called as many times as there are tabs.
	        awakeCount += 1;
            if(awakeCount == Tabs.Length)
                SelectDefaultTab();
	    }

		private void SelectDefaultTab()
		{
			SelectTab(DefaultTab);
		}

		public void SelectTab(IElementButton tab)
		{
			for (int i = 0; i < Tabs.Length; i++)
			{
				// The tab whose button equals tab gets false, and every other tab gets true.
				Tabs[i].SetEnabled(!Tabs[i].Button.Equals(tab));
			}
		}

		public void RegisterTab(IElementButton tab, Action<IGuiElement> callback, bool removeAfterFired = false)
		{
            Tabs.Single(x => x.Button.Equals(tab)).Register (callback, removeAfterFired);
		}
		
		public void UnregisterTab(IElementButton tab, Action<IGuiElement> callback)
		{
			Tabs.Single(x => x.Button.Equals(tab)).Unregister(callback);
		}

        protected override void Awake()
        {
            base.Awake();
            for (int i = 0; i < Tabs.Length; i++)
            {
                // SetupButton ignores repeat calls, so calling it before a button's own Awake
                // turns that later setup into a no-op.
                Tabs[i].Button.SetupButton();
            }
        }
    }
}
