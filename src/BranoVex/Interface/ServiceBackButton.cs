/*
 * Sends the back button (Escape key) to back-button handlers, with the most recently registered
 * one first. A handler is dropped when it disables, so the one registered before it receives
 * presses again. Presses are checked on each Unity update event.
 */
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Interface.BackManager;
using System.Collections.Generic;
using UnityEngine;

namespace BranoVex.Interface
{
    [Singleton]
    public class ServiceBackButton : IServiceBackButton
    {
        private readonly List<IBackButtonHandler> backButtonHandlers = new List<IBackButtonHandler>();
        
        public void RegisterBackButtonHandler(IBackButtonHandler backButtonHandler)
        {
            // Inserting at the front makes the list act as a stack: the newest handler receives
            // the press.
            backButtonHandlers.Insert(0, backButtonHandler);
            // Removal is tied to the handler's disabled event, so no explicit unregister is
            // needed.
            backButtonHandler.RegisterDisabledEvent(()=>backButtonHandlers.Remove(backButtonHandler));
        }

        [EventListener]
        private void OnUnityUpdate(UnityUpdateEvent evt)
        {
            // GetKeyUp fires once per release, and only the front handler is called, never the
            // ones behind it.
            if (backButtonHandlers.Count > 0 && UnityEngine.Input.GetKeyUp(KeyCode.Escape))
            {
                backButtonHandlers[0].OnBackButtonPressed();
            }
        }
    }
}
