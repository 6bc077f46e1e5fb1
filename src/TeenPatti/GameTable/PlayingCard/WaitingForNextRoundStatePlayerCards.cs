/*
 * Resets the hand between rounds: cards go to base rotation, colours tween to normal and glow
 * turns off. The hand container is then deactivated, so the activation done by ShowCards does not
 * last.
 */
using BranoVex.Interface;
using TeenPatti.GameTable.Interface;
using BranoVex.Interface.RectTrans;
using TeenPatti.GameTable.Queue;
using BranoVex.Interface.Element;

namespace TeenPatti.GameTable.PlayingCard
{
	public class WaitingForNextRoundStatePlayerCards: StateMyPlayerCards
	{
		public WaitingForNextRoundStatePlayerCards (IControllerPlayingCard[] playingCards, IGuiElement[] rotateCards, ISaveRectTransform[] savedRects, IGuiElement cardScale, IQueueHandAnimation handAnimations, IElementTexture[] handElements) : base (playingCards, rotateCards, savedRects, cardScale, handAnimations, handElements)
		{
		}

		public override void Execute ()
		{
			ShowCards();
			LightCards ();
			UnshrinkCards();
			UnGlowCards ();
			SlideHideHand();
		}
	}
}
