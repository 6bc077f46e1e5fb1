using UnityEngine;

namespace BranoVex.Interface
{
    /// <summary>
    /// Subview of a parent of type T (a class or an interface), found under the public type U. It
    /// is registered as a subview only, and gets its view when the parent's view is set up.
    /// </summary>
    public abstract class GuiSubViewController<T, U> : GuiViewController, IGuiSubViewController
        where T : IGuiViewController
        where U : IGuiSubViewController
    {
        protected GuiSubViewController(IGuiService guiService) : base(guiService)
        {
        }

        public override void Initialize()
        {
            GuiService.RegisterSubview(this, typeof(T), typeof(U));
        }

        public void SetView(IGuiView view)
        {
            // A second SetView is logged and ignored, as for mapped subviews.
            if (View != null) { Debug.Log("Can't set GuiSubView twice!"); return; }

            View = view;
            SetupView();
        }
    }
}
