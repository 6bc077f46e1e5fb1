/*
 * Creates a player bet subview on each call and binds it to the caller's view.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Animation.Tween;
using BranoVex.EventDispatcher;
using TeenPatti.GameTable.Interface;
using UnityEngine;

namespace TeenPatti.GameTable.PlayerPot
{
    [Singleton]
    public class ProviderCardTablePlayerBet : IProviderCardTablePlayerBet
    {
        private readonly IGuiService guiService;
        private readonly IGlobalEventDispatcher eventDispatcher;

        [Inject]
        public ProviderCardTablePlayerBet (IGuiService guiService, IGlobalEventDispatcher eventDispatcher)
        {
            this.guiService = guiService;
            this.eventDispatcher = eventDispatcher;
        }

        /// <summary>
        /// The animation queue comes from each caller, while the GUI service and global event
        /// dispatcher are shared by every subview this provider creates.
        /// </summary>
        public ISubViewCardTablePlayerBet CreatePlayerBet(IGuiView guiView, IQueueAnimation animationQueue)
        {
            var subview = new SubViewCardTablePlayerBet(guiService, animationQueue, eventDispatcher);
            subview.SetView(guiView);
            return subview;
        }
    }
}
