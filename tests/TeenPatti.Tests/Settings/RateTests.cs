/*
 * Tests the rate-the-app popup with only UniRateService started in the settings scene. EnterLobby
 * broadcasts a change from OFFLINE to LOBBY on the global dispatcher, runs the engine for a second
 * and returns the open rating popup's controller, or null. The tests move
 * UniRate.Instance.lastReminded two days back to make a reminder due. Rate Now must keep the popup
 * away even then, while Close and Later only hold it off until a reminder is due.
 */
using System;
using System.Linq;
using BranoVex.EventDispatcher;
using BranoVex.GameState.Event;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupRating;
using BranoVex.State;
using BranoVex.Unirate;
using TeenPatti.PopupRate;
using TeenPatti.Tests.Gui;
using Teenpatti.Interface.Views;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Settings
{
    /// <summary>
    /// Rate the app (J29, B15): entering the lobby asks UniRateService, which opens the rate popup
    /// when UniRate says a rating is due.
    /// </summary>
    public class RateTests
    {
        IGuiService gui;
        IGlobalEventDispatcher events;

        void Start()
        {
            // SettingsScene.Start returns the created objects; Single fails if the gui or
            // dispatcher is missing or present twice.
            var created = SettingsScene.Start(typeof(UniRateService));
            gui = created.OfType<IGuiService>().Single();
            events = created.OfType<IGlobalEventDispatcher>().Single();
        }

        ControllerCommonPopupRating EnterLobby()
        {
            events.BroadcastEvent(new EventGameStateUpdated { PreviousGameState = GameState.OFFLINE, GameState = GameState.LOBBY });
            // Gives the service a second to open the popup before the check.
            Engine.Run(1f);
            return gui.IsPopupOpen<ControllerCommonPopupRating>() ? gui.GetPopupController<ControllerCommonPopupRating>() : null;
        }

        [Fact]
        public void RateNowOpensTheStorePageAndThePopupDoesNotComeBack()
        {
            Start();
            var popup = EnterLobby();
            Assert.NotNull(popup);
            GuiScene.Click(popup.View, ElementsViewPopupRate.ButtonRateNow);
            Assert.False(gui.IsPopupOpen<ControllerCommonPopupRating>());
            Assert.Equal(new[] { UniRate.Instance.ratePageUrl }, Engine.OpenedURLs);

            // Makes a reminder due again; after Rate Now the popup must still stay away.
            UniRate.Instance.lastReminded = DateTime.Now.AddDays(-2);
            Assert.Null(EnterLobby());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void LaterAndCancelCloseThePopupUntilTheNextReminder()
        {
            Start();
            var popup = EnterLobby();
            GuiScene.Click(popup.View, ElementsViewPopupRate.ButtonClose);
            Assert.False(gui.IsPopupOpen<ControllerCommonPopupRating>());
            // Straight after Close no reminder is due, so entering the lobby opens nothing.
            Assert.Null(EnterLobby());

            UniRate.Instance.lastReminded = DateTime.Now.AddDays(-2);
            popup = EnterLobby();
            Assert.NotNull(popup);
            GuiScene.Click(popup.View, ElementsViewPopupRate.ButtonRateLater);
            Assert.False(gui.IsPopupOpen<ControllerCommonPopupRating>());
            Assert.Null(EnterLobby());
            // Neither Close nor Later may open the store page.
            Assert.Empty(Engine.OpenedURLs);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
