/*
 * Runs the slide-out menu on the game table, whose buttons open settings, chip purchase,
 * how-to-play, avatar editing and game info popups, or leave the game after a confirmation. The
 * menu panel moves along X between SHOW_X and HIDE_X through a SlideTool, and a full-screen tint
 * button is active while the menu is out. Hide resets the panel to HIDE_X with no animation and
 * runs whenever the table view is enabled and when the app resumes from pause. Most buttons slide
 * the menu back with SlideIn before opening their popup. The parent table view controls this
 * sub-view, so Disable throws.
 */
namespace TeenPatti.GameTable.Interface {
    using System;
    using CmnTools.Suice;
    using BranoVex.Animation.Tween;
    using BranoVex.Data;
    using BranoVex.EventDispatcher;
    using BranoVex.EventDispatcher.Unity.UnityEventListeners;
    using BranoVex.Interface;
    using BranoVex.Interface.Common.PopupConfirmation;
    using BranoVex.Interface.Element;
    using BranoVex.Interface.Slide;
    using BranoVex.Interface.Views;
    using TeenPatti.Data;
    using TeenPatti.Game;
    using TeenPatti.HowToPlay;
    using TeenPatti.IAP;
    using TeenPatti.Interface;
    using TeenPatti.Lobby.Service;
    using TeenPatti.PopupEditAvatar.Interface;
    using TeenPatti.PopupSettings;
    using UnityEngine;
    using Teenpatti.Interface.Views;
    using TeenPatti.PopupGameInfo.Interface;


    [Singleton]
    public class ControllerSubViewGameTableMenu : GuiSubViewController<ControllerGameTable, IControllerSubViewGameTableMenu>, IControllerSubViewGameTableMenu {
        /// <summary>
        /// SLIDE_DISTANCE equals SHOW_X minus HIDE_X: -295 - (-555) = 260.
        /// </summary>
        const float SHOW_X = -295.0f;
        const float HIDE_X = -555.0f;
        const float SLIDE_DISTANCE = 260.0f;

        readonly IGuiService guiService;
        readonly IServiceLobby serviceLobby;
        readonly IServiceSave serviceSave;

        IElementButton buttonTint;
        IElementButton buttonClose;
        IElementButton buttonToLobby;
        IElementButton buttonSettings;
        IElementButton buttonGetChips;
        IElementButton buttonHowToPlay;
        IElementButton buttonEditAvatar;
        IElementButton buttonGameInfo;
        IGuiElement background;

        readonly SlideTool slide = new SlideTool ();

        [Inject]
        public ControllerSubViewGameTableMenu (IGuiService guiService, IServiceLobby serviceLobby, IServiceSave serviceSave) : base (guiService) {
            this.guiService = guiService;
            this.serviceLobby = serviceLobby;
            this.serviceSave = serviceSave;
        }

        protected override void SetupInterface () {
            background = View.GetElement (ElementsMenu.ElementBackground);
            buttonTint = View.GetElement<IElementButton> (ElementsMenu.ElementButtonTint);
            buttonClose = View.GetElement<IElementButton> (ElementsMenu.ElementButtonClose);
            buttonToLobby = View.GetElement<IElementButton> (ElementsMenu.ElementButtonLobby);
            buttonSettings = View.GetElement<IElementButton> (ElementsMenu.ElementButtonSettings);
            buttonGetChips = View.GetElement<IElementButton> (ElementsMenu.ElementButtonGetChips);
            buttonHowToPlay = View.GetElement<IElementButton> (ElementsMenu.ElementButtonHowToPlay);
            buttonEditAvatar = View.GetElement<IElementButton> (ElementsMenu.ElementButtonEditAvatar);
            buttonGameInfo = View.GetElement<IElementButton> (ElementsMenu.ElementGameInfoButton);

            // Tapping the tint behind the menu closes it the same way as the close button.
            buttonTint.Register (el => SlideIn (), false);
            buttonClose.Register (el => SlideIn (), false);
            buttonToLobby.Register (OnClickToLobby, false);
            buttonSettings.Register (OnClickSettings, false);
            buttonGetChips.Register (OnClickGetChips, false);
            buttonHowToPlay.Register (OnClickHowToPlay, false);
            buttonEditAvatar.Register (OnClickEditAvatar, false);
            buttonGameInfo.Register (OnClickGameInfo, false);

            // The panel starts hidden, with the tint inactive, before any slide runs.
            buttonTint.SetActive (false);
            background.SetLocalPositionX (HIDE_X);

            // The slide covers 260 units over 0.25 seconds.
            slide.UpdateSettings (background, SLIDE_DISTANCE, 0.25f);

            guiService.RegisterViewOnEnabledEvent<ControllerGameTable> (() => {
                Hide ();
            }, false);
        }

        [EventListener]
        void OnApplicationPauseEvent (UnityApplicationPauseEvent evt) {
            if (!evt.IsPaused) {
                Hide ();
            }
        }

        /// <summary>
        /// Snaps the panel straight to HIDE_X with no tween, so a panel left half-moved by a pause
        /// or by re-entering the table starts from a known position.
        /// </summary>
        void Hide () {
            buttonTint.SetActive (false);
            background.SetLocalPositionX (HIDE_X);
        }

        public void SlideOut () {
            // The tint is shown before the slide begins, so it catches taps while the panel moves.
            buttonTint.SetActive (true);
            slide.Move (HIDE_X, SlideTool.Direction.RIGHT);
        }

        public void SlideIn () {
            // The tint is turned off only in the completion callback, so it blocks input until the
            // slide finishes.
            slide.Move (SHOW_X, SlideTool.Direction.LEFT, () => {
                buttonTint.SetActive (false);
            });
        }

        void OnClickGameInfo(IGuiElement el) {
            SlideIn();
            // The game info popup opens with default arguments here, while the table's enable hook
            // opens it with (null, false, false).
            GuiService.OpenPopup<ControllerPopupGameInfo> ();
        }

        public void OnClickToLobby (IGuiElement el) {
            PopupCommonConfirmationData data = new PopupCommonConfirmationData (
                   GameDataKeyHelper.ToLocalizationText (GameDataKey.ViewGameTable_LeaveGame_Title),
                   GameDataKeyHelper.ToLocalizationText (GameDataKey.ViewGameTable_LeaveGame_Message),
                   GameDataKeyHelper.ToLocalizationText (GameDataKey.ButtonYes),
                   GameDataKeyHelper.ToLocalizationText (GameDataKey.ButtonNo)
               );

            // The Yes answer goes to LeaveTable, which slides the menu back as well as leaving the
            // game.
            guiService.ShowConfirmationPopup(data, LeaveTable, true);
        }

        public void LeaveTable() {
            serviceLobby.LeaveGame();
            SlideIn();
        }

        void OnClickSettings (IGuiElement el) {
            SlideIn ();
            guiService.OpenPopup<ControllerPopupSettings> ();
        }

        void OnClickGetChips (IGuiElement el) {
            // Unlike the other popup buttons, Get Chips does not call SlideIn, so the menu stays
            // where it is behind the IAP popup.
            GuiService.OpenPopup<ControllerPopupIAP>();
        }

        void OnClickHowToPlay (IGuiElement el) {
            SlideIn ();
            guiService.OpenPopup<ControllerPopupHowToPlay> ();
        }

        void OnClickEditAvatar (IGuiElement el) {
            SlideIn ();
            // The avatar editor opens with the same (null, false, false) arguments that the table
            // uses for the game info popup.
            guiService.OpenPopup<ControllerPopupEditAvatar> (null, false, false);
        }

        // Controlled by controls in parent view
        public override void Disable () {
            // Throwing makes any attempt to disable the menu on its own fail at once instead of
            // leaving it out of step with the table view.
            throw new DO_NOT_DISABLE_SUBVIEW_MENU ();
        }

        public override Enum GetViewName () {
            // The menu is identified by its element id inside the game table view, not by a scene
            // name of its own.
            return ElementsGameTable.ElementMenu;
        }
    }
}
