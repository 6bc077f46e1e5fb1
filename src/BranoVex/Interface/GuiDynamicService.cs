/*
 * An injectable singleton that keeps a list of pool item controllers, which are added and removed
 * through its internal register and unregister methods.
 */
using System.Collections.Generic;
using CmnTools.Suice;

namespace BranoVex.Interface {
    [Singleton]
    public class GuiDynamicService {
        #region Fields

        private readonly List<GuiPoolItemController> dynamicViewControllers = new List<GuiPoolItemController>();

        #endregion Fields

        #region API

        [Inject]
        public GuiDynamicService() {
        }

        internal void RegisterController(GuiPoolItemController guiDynamicController) {
            dynamicViewControllers.Add(guiDynamicController);
        }

        internal void UnregisterController(GuiPoolItemController guiDynamicController) {
            // List.Remove drops only the first matching entry. Removing a controller that is not
            // in the list does nothing.
            dynamicViewControllers.Remove(guiDynamicController);
        }

        #endregion API
    }
}
