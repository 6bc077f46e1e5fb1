/*
 * Unseen state: every card turns face down, and the hand is placed at its shown position with
 * cards at base rotation. Card and hand colours then tween back to normal, and glow is switched
 * off.
 */
using BranoVex.Interface;
using BranoVex.Interface.RectTrans;
using TeenPatti.GameTable.Queue;
using TeenPatti.GameTable.Interface;
using BranoVex.Interface.Element;

namespace TeenPatti.GameTable.PlayingCard
{
    public class UnseenStatePlayerCards : StateMyPlayerCards
    {
        public UnseenStatePlayerCards(IControllerPlayingCard[] playingCards, IGuiElement[] rotateCards,
            ISaveRectTransform[] savedRects, IGuiElement cardScale,
            IQueueHandAnimation handAnimations, IElementTexture[] handElements) : 
            base(playingCards, rotateCards, savedRects, cardScale, handAnimations, handElements)
        {
        }

        public override void Execute()
        {
            FaceDown();
            ShowCards();
            SlideShowHand(null);
            LightCards();
            UnshrinkCards();
            UnGlowCards();
        }
	}
}
