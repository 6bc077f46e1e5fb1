/*
 * Winning state for the local player's cards. The hand is placed at its shown position and
 * activated, then every card is turned to its base rotation and its glow effect is switched on.
 */
using CmnTools.Diagnostics;
using BranoVex.Interface;
using BranoVex.Interface.RectTrans;
using TeenPatti.GameTable.Interface;
using TeenPatti.GameTable.Queue;
using UnityEngine;
using BranoVex.Interface.Element;

namespace TeenPatti.GameTable.PlayingCard
{
	public class GameWonStatePlayingCards: StateMyPlayerCards
	{
		public GameWonStatePlayingCards (IControllerPlayingCard[] playingCards, IGuiElement[] rotateCards,
			ISaveRectTransform[] savedRects, IGuiElement cardScale,
			IQueueHandAnimation handAnimations, IElementTexture[] handElements)
			:
			base(playingCards, rotateCards, savedRects, cardScale, handAnimations, handElements)
		{
		}

		public override void Execute ()
		{
            Debug.Log("#winning My player cards will show & glow");
            SlideShowHand(() =>
            {
                ShowCards();
                GlowCards();
			});
		}
	}
}
