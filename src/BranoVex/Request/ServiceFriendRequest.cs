/*
 * An injected singleton that stores the GUI service, the global event dispatcher and the network
 * connection, along with an integer cursor, loopIndex. The class declares no methods, so nothing
 * in it reads these fields.
 */
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Game.Event;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupYesNo;
using BranoVex.Interface.Views;
using BranoVex.Network;
using BranoVex.Request.Event;
using BranoVex.Util;

namespace BranoVex.Request
{
    [Singleton]
    public class ServiceFriendRequest
    {
        private readonly Connection connection;

        /// <summary>
        /// Protected rather than private, so a subclass can reach the GUI service.
        /// </summary>
        protected readonly IGuiService guiService;

        private readonly GlobalEventDispatcher eventDispatcher;

        /// <summary>
        /// Starts at 0, and nothing in this class changes it.
        /// </summary>
        private int loopIndex;

        [Inject]
        public ServiceFriendRequest(IGuiService guiService, GlobalEventDispatcher eventDispatcher, Connection connection)
        {
            this.connection = connection;
            this.guiService = guiService;
            this.eventDispatcher = eventDispatcher;
        }
    }
}
