/*
 * An injected singleton that keeps the global event dispatcher passed to its constructor.
 */
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupYesNo;
using BranoVex.Interface.Views;
using BranoVex.Util;

namespace BranoVex.Request
{
    [Singleton]
    public class CommonPacketGame
    {
        /// <summary>
        /// Set once in the constructor; no member of this class reads it.
        /// </summary>
        private readonly GlobalEventDispatcher eventDispatcher;

        [Inject]
        public CommonPacketGame(GlobalEventDispatcher eventDispatcher)
        {
            this.eventDispatcher = eventDispatcher;
        }
    }
}
