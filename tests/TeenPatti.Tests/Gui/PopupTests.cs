/*
 * Both popup controllers are built in a GUI scene, and texts are registered for the keys they
 * read. The tests then queue two popups at once through the GUI service. Only one popup is shown
 * at a time, in the order queued. Closing it runs only that popup's callback and fills the same
 * view with the next popup's texts.
 */
using System.Collections.Generic;
using System.Linq;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using TeenPatti.PopupConfirmation.Interface;
using TeenPatti.PopupMessage.Interface;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Gui
{
    public class PopupTests
    {
        /// <summary>
        /// Set by Start, which each test calls first.
        /// </summary>
        IGuiService gui;

        /// <summary>
        /// Start resets the engine and builds a new scene, then registers texts so the popups show
        /// them in place of the bare keys.
        /// </summary>
        void Start()
        {
            List<object> created = GuiScene.Start(typeof(ControllerPopupMessage), typeof(ControllerPopupConfirmation));
            gui = created.OfType<IGuiService>().Single();
            IMappedGameDataManager texts = created.OfType<IMappedGameDataManager>().Single();
            GuiScene.SetText(texts, GameDataKey.ButtonOk, "OK");
            GuiScene.SetText(texts, GameDataKey.ButtonYes, "Yes");
            GuiScene.SetText(texts, GameDataKey.ButtonNo, "No");
            GuiScene.SetText(texts, GameDataKey.SNG_Waiting_Popup_Title, "Waiting");
            GuiScene.SetText(texts, GameDataKey.SNG_Waiting_Popup_SubTitle, "For players");
            GuiScene.SetText(texts, GameDataKey.ViewPopupChat_Disabled_Title, "Chat off");
            GuiScene.SetText(texts, GameDataKey.ViewPopupChat_DisabledSideShow_Message, "No side show chat");
        }

        static IPopupCommonMessageData Message(GameDataKey title, GameDataKey message)
        {
            return new PopupCommonMessageData(title.ToLocalizationText(), message.ToLocalizationText(), GameDataKey.ButtonOk.ToLocalizationText(), true);
        }

        static IPopupCommonConfirmationData Question(GameDataKey title, GameDataKey message)
        {
            return new PopupCommonConfirmationData(title.ToLocalizationText(), message.ToLocalizationText(), GameDataKey.ButtonYes.ToLocalizationText(), GameDataKey.ButtonNo.ToLocalizationText());
        }

        /// <summary>
        /// Reads the text of the label element that the given enum member names in the view.
        /// </summary>
        static string Text(IGuiView view, System.Enum label)
        {
            return view.GetElement<IElementLabel>(label).GetText();
        }

        [Fact]
        public void GenericPopupsShowOneAtATimeAndClosingOneOpensTheNext()
        {
            Start();
            var closed = new List<string>();
            // Two popups are queued; only the first one's close callback is recorded.
            gui.ShowGenericPopup(Message(GameDataKey.SNG_Waiting_Popup_Title, GameDataKey.SNG_Waiting_Popup_SubTitle), onCloseCallback: () => closed.Add("first"));
            gui.ShowGenericPopup(Message(GameDataKey.ViewPopupChat_Disabled_Title, GameDataKey.ViewPopupChat_DisabledSideShow_Message));
            var popup = gui.GetPopupController<ControllerPopupMessage>();
            Assert.True(Engine.RunUntil(() => popup.Enabled, 5f, false));

            IGuiView view = popup.View;
            // The message popup's view is found under PopupInterface, one of the scene's layer
            // roots.
            Assert.Equal("ViewPopupMessage", view.Name);
            Assert.Same(GameObject.Find("PopupInterface").transform, view.GetParent());
            Assert.Equal("Waiting", Text(view, ElementsViewCommonPopupMessage.LabelTitle));
            Assert.Equal("For players", Text(view, ElementsViewCommonPopupMessage.LabelMessage));
            Assert.Equal("OK", Text(view, ElementsViewCommonPopupMessage.LabelConfirm));
            // A second later the first popup is still shown: the queue advances only when a popup
            // is closed.
            Engine.Run(1f);
            Assert.Equal("Waiting", Text(view, ElementsViewCommonPopupMessage.LabelTitle));

            // Closing runs the first popup's callback, and the same view then shows the second
            // popup's texts.
            GuiScene.Click(view, ElementsViewCommonPopupMessage.ButtonClose);
            Assert.Equal(new[] { "first" }, closed);
            Assert.True(popup.Enabled);
            Assert.Equal("Chat off", Text(view, ElementsViewCommonPopupMessage.LabelTitle));
            Assert.Equal("No side show chat", Text(view, ElementsViewCommonPopupMessage.LabelMessage));

            // Escape closes the second popup after a single engine step, and nothing is left
            // queued.
            Engine.PressKey(KeyCode.Escape);
            Engine.Step();
            Assert.False(popup.Enabled);
            Assert.False(gui.IsPopupOpen<ControllerPopupMessage>());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ConfirmationButtonsRunTheirOwnPopupsCallbacks()
        {
            Start();
            var calls = new List<string>();
            gui.ShowConfirmationPopup(Question(GameDataKey.SNG_Waiting_Popup_Title, GameDataKey.SNG_Waiting_Popup_SubTitle), () => calls.Add("confirm 1"), onDeclineAction: () => calls.Add("decline 1"));
            gui.ShowConfirmationPopup(Question(GameDataKey.ViewPopupChat_Disabled_Title, GameDataKey.ViewPopupChat_DisabledSideShow_Message), () => calls.Add("confirm 2"), onDeclineAction: () => calls.Add("decline 2"));
            var popup = gui.GetPopupController<ControllerPopupConfirmation>();
            Assert.True(Engine.RunUntil(() => popup.Enabled, 5f, false));
            IGuiView view = popup.View;
            Assert.Equal("Waiting", Text(view, ElementsViewCommonPopupConfirmation.LabelTitle));
            Assert.Equal("Yes", Text(view, ElementsViewCommonPopupConfirmation.LabelConfirm));
            Assert.Equal("No", Text(view, ElementsViewCommonPopupConfirmation.LabelDeny));

            // Confirm runs only the first popup's confirm callback, and the second popup takes its
            // place.
            GuiScene.Click(view, ElementsViewCommonPopupConfirmation.ButtonConfirm);
            Assert.Equal(new[] { "confirm 1" }, calls);
            Assert.True(popup.Enabled);
            Assert.Equal("Chat off", Text(view, ElementsViewCommonPopupConfirmation.LabelTitle));

            // Deny then runs the second popup's decline callback and closes the popup, since
            // nothing else is queued.
            GuiScene.Click(view, ElementsViewCommonPopupConfirmation.ButtonDeny);
            Assert.Equal(new[] { "confirm 1", "decline 2" }, calls);
            Assert.False(popup.Enabled);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
