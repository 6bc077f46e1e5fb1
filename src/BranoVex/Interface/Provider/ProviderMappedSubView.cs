/*
 * Creates controllers for named subviews of a view and maps, attaches and enables each one
 * immediately.
 */
using System;
using Cmn.Utilities;

namespace BranoVex.Interface.Provider
{
    public abstract class ProviderMappedSubView
    {
        protected readonly IGuiService GuiService;

        public ProviderMappedSubView(IGuiService guiService)
        {
            this.GuiService = guiService;
        }


        public T RegisterMappedSubview<T>(IGuiView view, Enum elementName) where T : GuiMappedSubviewController
        {
            return RegisterMappedSubview<T>(view, elementName, GuiService);
        }

        protected T RegisterMappedSubview<T>(IGuiView view, Enum elementName, params object[] dependencies) where T : GuiMappedSubviewController
        {
            IGuiView subview = view.GetSubView(elementName);
            // With no dependencies, the GUI service is passed alone, and Activator.CreateInstance
            // needs a public constructor of T that matches the given argument types.
            if (dependencies.Length == 0) dependencies = new object[] {GuiService};
            T subviewController = (T)Activator.CreateInstance(typeof(T), dependencies);
            subviewController.MapSubview(elementName, GetType());
            subviewController.SetView(subview);
            subviewController.Enable(null);
            return subviewController;
        }

    }
}
