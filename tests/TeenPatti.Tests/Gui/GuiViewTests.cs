/*
 * A small lobby view is declared with two subviews, and the GUI service is tested on it with the
 * popups it ships. Elements are found by the enum member's name rather than its value. Each
 * subview attaches to the parent it is registered under, whether by class or by interface, and in
 * whatever order the controllers are initialized. The tests build the view tree by hand under a
 * layer root, then check the element lookups and the enable and disable state.
 */
using System;
using System.Linq;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Element.UGUI;
using BranoVex.Interface.Views;
using TeenPatti.PopupConfirmation.Interface;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Gui
{
    /// <summary>
    /// The member names must match the child GameObject names the second test builds, since lookup
    /// goes by name.
    /// </summary>
    public enum ElementsTestLobby { ViewTestLobby, SubViewTop, SubViewBottom, Label }

    public interface ITestLobby : IGuiViewController { }
    public interface ITestTop : IGuiSubViewController { }
    public interface ITestBottom : IGuiSubViewController { }

    /// <summary>
    /// A precached view with two subviews, one registered under this class, one under its interface.
    /// </summary>
    public class TestLobby : GuiViewController, ITestLobby
    {
        public TestLobby(IGuiService guiService) : base(guiService) { }

        public override void Initialize()
        {
            base.Initialize();
            // Initialize runs the base setup before SetupPrecachedView.
            SetupPrecachedView();
        }

        public override Enum GetViewName() { return ElementsTestLobby.ViewTestLobby; }

        /// <summary>
        /// Sub exposes GetSubViewController, which is protected, so the test can check which
        /// subview is bound.
        /// </summary>
        public U Sub<U>() where U : IGuiSubViewController { return GetSubViewController<U>(); }
    }

    public class TestTop : GuiSubViewController<TestLobby, ITestTop>, ITestTop
    {
        public TestTop(IGuiService guiService) : base(guiService) { }
        public override Enum GetViewName() { return ElementsTestLobby.SubViewTop; }
    }

    public class TestBottom : GuiSubViewController<ITestLobby, ITestBottom>, ITestBottom
    {
        public TestBottom(IGuiService guiService) : base(guiService) { }
        public override Enum GetViewName() { return ElementsTestLobby.SubViewBottom; }
    }

    public class GuiViewTests
    {
        [Fact]
        public void ElementsAreFoundByNameWhicheverEnumNamesThem()
        {
            // GuiScene.Start returns every object the injector built; Single requires exactly one
            // GUI service among them.
            IGuiService gui = GuiScene.Start(typeof(ControllerPopupConfirmation)).OfType<IGuiService>().Single();
            gui.OpenPopup<IControllerPopupConfirmation>();
            var popup = gui.GetPopupController<ControllerPopupConfirmation>();
            Assert.True(Engine.RunUntil(() => popup.Enabled, 5f, false));

            // LabelTitle is member 4 of the message enum and 6 of the confirmation enum, whose member 4 is LabelMessage.
            IGuiElement title = popup.View.GetElement(ElementsViewCommonPopupConfirmation.LabelTitle);
            Assert.Equal("LabelTitle", title.Name);
            Assert.Same(title, popup.View.GetElement<IElementLabel>(ElementsViewCommonPopupMessage.LabelTitle));
            Assert.Equal("LabelMessage", popup.View.GetElement(ElementsViewCommonPopupConfirmation.LabelMessage).Name);
            // The confirmation view has no ButtonClose child, so HasElement is false.
            Assert.False(popup.View.HasElement(ElementsViewCommonPopupConfirmation.ButtonClose));
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>
        /// Add parents each object without keeping world position, so the new RectTransform keeps
        /// its local layout under the parent.
        /// </summary>
        static GameObject Add(Transform parent, string name, params Type[] components)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            foreach (Type component in components)
            {
                go.AddComponent(component);
            }
            return go;
        }

        [Fact]
        public void SubviewsBindToTheParentTheyAreRegisteredUnderByClassOrInterface()
        {
            IGuiService gui = GuiScene.Start(typeof(GuiService)).OfType<IGuiService>().Single();
            // DefaultInterface is one of the layer roots GuiScene creates.
            Transform view = Add(GameObject.Find("DefaultInterface").transform, "ViewTestLobby", typeof(GuiView)).transform;
            Add(view, "Label", typeof(UGUIElementLabel));
            foreach (string subView in new[] { "SubViewTop", "SubViewBottom" })
            {
                // Each subview is both a GuiView and a GuiElement, and holds its own Label, which
                // shares its name with the lobby's Label.
                Add(Add(view, subView, typeof(GuiView), typeof(GuiElement)).transform, "Label", typeof(UGUIElementLabel));
            }

            // The bottom subview is initialized before its parent and the top one after it, so
            // binding must work in either order.
            var bottom = new TestBottom(gui);
            bottom.Initialize();
            var lobby = new TestLobby(gui);
            lobby.Initialize();
            var top = new TestTop(gui);
            top.Initialize();
            Assert.True(Engine.RunUntil(() => lobby.View != null, 1f, false));

            // The parent view is disabled while its subviews are enabled.
            Assert.False(lobby.Enabled);
            Assert.Same(top, lobby.Sub<ITestTop>());
            Assert.Same(bottom, lobby.Sub<ITestBottom>());
            Assert.Same(view.FindChild("SubViewTop").GetComponent<GuiView>(), top.View);
            // Label resolves within each view: the bottom's lookup returns its own child, not the
            // lobby's Label of the same name.
            Assert.Same(view.FindChild("SubViewBottom").FindChild("Label").GetComponent<UGUIElementLabel>(), bottom.View.GetElement(ElementsTestLobby.Label));
            Assert.Same(view.FindChild("Label").GetComponent<UGUIElementLabel>(), lobby.View.GetElement(ElementsTestLobby.Label));
            Assert.True(top.Enabled && bottom.Enabled);

            // Disabling one subview leaves its sibling enabled.
            gui.DisableSubView<TestLobby, ITestBottom>();
            Assert.False(bottom.Enabled);
            Assert.True(top.Enabled);
            gui.OpenView<TestLobby>();
            gui.EnableSubView<TestLobby, ITestBottom>();
            Assert.True(lobby.Enabled && bottom.Enabled);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
