/*
 * State after the player has seen their cards. The hand is placed and activated, cards return to
 * base rotation and turn face up, and card and hand colours tween back to normal.
 */
using CmnTools.Diagnostics;
using BranoVex.Interface;
using TeenPatti.GameTable.Queue;
using BranoVex.Interface.RectTrans;
using TeenPatti.GameTable.Interface;
using BranoVex.Interface.Element;

namespace TeenPatti.GameTable.PlayingCard
{
	public class SeenStatePlayerCards : StateMyPlayerCards
	{
		public SeenStatePlayerCards (IControllerPlayingCard[] playingCards, IGuiElement[] rotateCards,
			ISaveRectTransform[] savedRects, IGuiElement cardScale, IQueueHandAnimation handAnimations, IElementTexture[] handElements) : 
			base (playingCards, rotateCards, savedRects, cardScale, handAnimations, handElements)
		{
		}

		public override void Execute ()
		{
            SlideShowHand(() =>
            {
                ShowCards();
                FaceUp();
                LightCards();
                UnshrinkCards();
            });
        }
	}
}
