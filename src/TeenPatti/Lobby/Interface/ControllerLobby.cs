/*
 * Controllers for the main lobby view and for a game-request panel inside it. ControllerLobby is
 * an injected singleton. On Initialize it moves the interface to the default layer and prepares a
 * precached view. Each time the lobby is enabled it clears the game table's reconnect flag, and
 * when the lobby is disabled it stops the lobby music. ControllerLobbyRequest maps the common
 * request panel's navigation, accept and decline buttons to elements of the dynamic game-request
 * view.
 */
using System;
using UnityEngine;
using CmnTools.Suice;
using TeenPatti.Audio;
using BranoVex.Interface;
using TeenPatti.GameTable;
using BranoVex.Interface.Element;
using BranoVex.Image;
using BranoVex.Interface.Common.PopupGameRequest;
using TeenPatti.Interface;
using TeenPatti.Interface.Views;
using BranoVex.Interface.Common.Lobby;

namespace TeenPatti.Lobby.Interface {
    /// <summary>
    /// Other lobby sub-views hook this controller's enable and disable events, so its visibility
    /// drives their show, hide and reorder steps.
    /// </summary>
    [Singleton]
    public class ControllerLobby : ControllerCommonLobby {
        readonly IGuiService guiService;
        readonly IServiceAudio serviceAudio;
        readonly IServiceGameTable serviceGameTable;

        [Inject]
        public ControllerLobby(IGuiService guiService, IServiceGameTable serviceGameTable, 
                               IServiceAudio serviceAudio) : base(guiService) {
            this.guiService = guiService;
            this.serviceAudio = serviceAudio;
            this.serviceGameTable = serviceGameTable;
        }

        /// <summary>
        /// Base setup runs first. Only then is the lobby put on the default interface layer and its
        /// precached view prepared.
        /// </summary>
        public override void Initialize () {
            base.Initialize();
            UpdateInterfaceLayer(InterfaceLayer.DefaultInterface);
            SetupPrecachedView();
        }

        /// <summary>
        /// The flag is reset on every lobby enable, so a reconnect marked in an earlier game does
        /// not carry over into the next table joined from here.
        /// </summary>
        protected override void OnEnabled () {
            serviceGameTable.IsReconnectedGame = false;
        }

        /// <summary>
        /// The HUD also snaps its buttons hidden on this same disable event.
        /// </summary>
        protected override void OnDisabled() { 
            serviceAudio.StopLobbyMusic();
        }

        /// <summary>
        /// The GUI service finds this controller's view under the common lobby scene name.
        /// </summary>
        public override Enum GetViewName() {
            return SceneNames.ViewCommonLobby;
        }
    }

    /// <summary>
    /// Fills the common lobby request panel's abstract element getters from the dynamic
    /// game-request view's element set.
    /// </summary>
    public class ControllerLobbyRequest : ControllerCommonLobbyRequest {
        readonly IGuiService guiService;
        readonly IGuiView guiView;

        public ControllerLobbyRequest(IGuiService guiService, IGuiView guiView, IServiceImage serviceImage) : base(guiService, guiView, serviceImage) {
            this.guiService = guiService;
            this.guiView = guiView;
        }

        protected override IElementLabel LabelName {
            get {
                throw new NotImplementedException();
            }
        }

        protected override IElementLabel LabelTitle {
            get {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Next is bound to the right-hand arrow element, and Previous, further down, to the
        /// left-hand one.
        /// </summary>
        protected override IElementButton ButtonNext {
            get {
                return View.GetElement<IElementButton>(ElementsDynamicGameRequest.ElementNextRequestRight);
            }
        }

        /// <summary>
        /// Accept and reject map to the dynamic view's accept and decline buttons. Each lookup runs
        /// on every access.
        /// </summary>
        protected override IElementButton ButtonAccept {
            get {
                return View.GetElement<IElementButton>(ElementsDynamicGameRequest.ElementAcceptButton);
            }
        }

        protected override IElementButton ButtonReject {
            get {
                return View.GetElement<IElementButton>(ElementsDynamicGameRequest.ElementDeclineButton);
            }
        }

        protected override IElementTexture ImagePlayer {
            get {
                throw new NotImplementedException();
            }
        }
        
        protected override IElementButton ButtonPrevious {
            get {
                return View.GetElement<IElementButton>(ElementsDynamicGameRequest.ElementNextRequestLeft);
            }
        }

        public override void HandleNewRequest() {
            Debug.Log("#lobby HandleNewRequest");
        }
        

        protected override void UpdateView() {
            Debug.Log("#lobby UpdateView");
        }

        protected override void OnClickNext(IGuiElement el) {
            Debug.Log("#lobby OnClickNext");
        }

        protected override void OnClickAccept(IGuiElement el) {
            Debug.Log("#lobby OnClickAccept");
        }

        protected override void OnClickReject(IGuiElement el) {
            Debug.Log("#lobby OnClickReject");
        }

        protected override void OnClickPrevious(IGuiElement el) {
            Debug.Log("#lobby OnClickPrevious");
        }
    }
}
