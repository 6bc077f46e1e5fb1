using System.Linq;
using BranoVex.Interface;
using TeenPatti.HowToPlay;
using Teenpatti.Interface.Views;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Settings
{
    /// <summary>
    /// How to play (J28) and the back key (B16): the panel slides in, and the close button or the
    /// back key slides it out and closes it.
    /// </summary>
    public class HowToPlayTests
    {
        [Fact]
        public void HowToPlayOpensAndTheBackKeyOrCloseButtonClosesIt()
        {
            var gui = SettingsScene.Start(typeof(ControllerPopupHowToPlay)).OfType<IGuiService>().Single();
            gui.OpenPopup<ControllerPopupHowToPlay>();
            var popup = gui.GetPopupController<ControllerPopupHowToPlay>();
            Assert.True(Engine.RunUntil(() => popup.Enabled, 5f, false));
            Engine.Run(1f);
            var panel = popup.View.GetElement(ElementsViewPopupHowToPlay.ElementBackground);
            Assert.Equal(-160f, panel.Transform.localPosition.x, 1);

            Engine.PressKey(KeyCode.Escape);
            Engine.Run(1f);
            Assert.False(popup.Enabled);
            Assert.False(gui.IsPopupOpen<ControllerPopupHowToPlay>());

            gui.OpenPopup<ControllerPopupHowToPlay>();
            Assert.True(Engine.RunUntil(() => popup.Enabled, 5f, false));
            Engine.Run(1f);
            Tests.Gui.GuiScene.Click(popup.View, ElementsViewPopupHowToPlay.ElementButtonClose);
            Engine.Run(1f);
            Assert.False(popup.Enabled);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
