/*
 * Handles the lobby panel where the player picks a game variation. Each variation button
 * broadcasts an EventLobbyRequestJoinGame on the global dispatcher, carrying its own game type and
 * NoLimitTable set to false. ServiceLobby.RequestPlayGame picks up that event and starts the join
 * flow. A ConfigSettings event decides which of the optional variation buttons are visible. The
 * panel is disabled whenever the lobby view is enabled, so it is closed each time the lobby
 * appears.
 */
using CmnTools.Suice;
using BranoVex;
using BranoVex.EventDispatcher;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using TeenPatti.Config;
using TeenPatti.Game;
using TeenPatti.Lobby.Events;
using Teenpatti.Interface.Views;

namespace TeenPatti.Lobby.Interface
{
    [Singleton]
    public class ControllerSubViewLobbyVariation : GuiSubViewController<ControllerLobby, IControllerSubViewLobbyVariation>,
        IControllerSubViewLobbyVariation
    {
        private readonly IGlobalEventDispatcher eventDispatcher;

        [Inject]
        public ControllerSubViewLobbyVariation(IGuiService guiService, IGlobalEventDispatcher eventDispatcher) : base(guiService)
        {
            this.eventDispatcher = eventDispatcher;
        }

        /// <summary>
        /// Each button property looks its element up in the view on every access instead of keeping
        /// a reference.
        /// </summary>
        private IElementButton ButtonNormal
        {
            get { return View.GetElement<IElementButton>(ElementsSubViewVariation.ButtonNormal); }
        }

        private IElementButton Button4Card
        {
            get { return View.GetElement<IElementButton>(ElementsSubViewVariation.Button4Card); }
        }

        private IElementButton ButtonRoyal
        {
            get { return View.GetElement<IElementButton>(ElementsSubViewVariation.ButtonRoyal); }
        }

        private IElementButton Button2Card
        {
            get { return View.GetElement<IElementButton>(ElementsSubViewVariation.Button2Card); }
        }

        private IElementButton ButtonMuflis
        {
            get { return View.GetElement<IElementButton>(ElementsSubViewVariation.ButtonMuflis); }
        }

        private IElementButton ButtonBackground
        {
            get { return View.GetElement<IElementButton>(ElementsSubViewVariation.ButtonClose); }
        }

        protected override void SetupInterface()
        {
            // Only these five buttons get click handlers.
            ButtonNormal.Register(OnClickNormal);
            Button4Card.Register(OnClick4Card);
            ButtonRoyal.Register(OnClickRoyal);
            Button2Card.Register(OnClick2Card);
            ButtonMuflis.Register(OnClickMuflis);
            // Disable runs on every lobby enable, which closes this panel each time the lobby view
            // is shown.
            GuiService.RegisterViewOnEnabledEvent<ControllerLobby>(Disable);
        }

        [EventListener]
        public void OnConfigUpdated(ConfigSettings config)
        {
            UnityEngine.Debug.Log("Enable event lobby variations");
            // Only the four optional variations are toggled here, and the normal Teen Patti button
            // is left as it is. For example, with IsShowRoyal false the Royal button is hidden
            // while Normal stays visible.
            ButtonRoyal.SetActive(config.IsShowRoyal);
            ButtonMuflis.SetActive(config.IsShowMuflis);
            Button4Card.SetActive(config.IsShowBestOfFour);
            Button2Card.SetActive(config.IsShowImagineOne);
        }

        private void OnClickNormal(IGuiElement el)
        {
            // ServiceLobby turns NoLimitTable false into limitTable true in the
            // CM_REQUEST_JOIN_GAME packet it sends. The other click handlers differ from this one
            // only in GameType.
            eventDispatcher.BroadcastEvent(new EventLobbyRequestJoinGame
            {
                NoLimitTable = false,
                GameType = TeenPattiGameType.TEENPATTI
            });
        }

        private void OnClick4Card(IGuiElement el)
        {
            eventDispatcher.BroadcastEvent(new EventLobbyRequestJoinGame
            {
                NoLimitTable = false,
                GameType = TeenPattiGameType.BEST_OF_FOUR
            });
        }

        private void OnClickRoyal(IGuiElement el)
        {
            eventDispatcher.BroadcastEvent(new EventLobbyRequestJoinGame
            {
                NoLimitTable = false,
                GameType = TeenPattiGameType.ROYAL_TEENPATTI
            });
        }

        private void OnClick2Card(IGuiElement el)
        {
            eventDispatcher.BroadcastEvent(new EventLobbyRequestJoinGame
            {
                NoLimitTable = false,
                GameType = TeenPattiGameType.IMAGINE_ONE
            });
        }

        private void OnClickMuflis(IGuiElement el)
        {
            eventDispatcher.BroadcastEvent(new EventLobbyRequestJoinGame
            {
                NoLimitTable = false,
                GameType = TeenPattiGameType.MUFLIS
            });
        }

        public override System.Enum GetViewName()
        {
            return ElementsViewCommonLobby.SubViewVariation;
        }
    }
}
