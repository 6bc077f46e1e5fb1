/*
 * Loads GUI views, either from a scene level through a Unity AsyncOperation or from a precached
 * view. It attaches a view for its controller and returns the root GameObject for each
 * InterfaceLayer.
 */
using CmnTools.Suice;
using BranoVex.Util;
using UnityEngine;

namespace BranoVex.Interface
{
    [ImplementedBy(typeof(GuiViewFactory))]
    public interface IGuiViewFactory
    {
        AsyncOperation LoadGuiViewFromLevel(string viewLevelName);
        void AttachToParent(IGuiViewController controller, IGuiView view);
        LoadingStatus LoadView(IGuiViewController controller, System.Action<IGuiView> onLoaded);
        void SetupPrecachedView(IGuiViewController controller, System.Action<IGuiView> onLoaded);
        GameObject GetInterfaceRoot(InterfaceLayer layer);
    }
}
