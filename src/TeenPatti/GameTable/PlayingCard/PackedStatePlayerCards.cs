/*
 * Packed state for the local player's hand. After the hand is placed and activated, cards and hand
 * textures tween to the grey tint, face-up red labels darken, and cards return to their base
 * rotation.
 */
using CmnTools.Diagnostics;
using BranoVex.Interface;
using BranoVex.Interface.RectTrans;
using TeenPatti.GameTable.Interface;
using TeenPatti.GameTable.Queue;
using BranoVex.Interface.Element;

namespace TeenPatti.GameTable.PlayingCard
{
	public class PackedStatePlayerCards: StateMyPlayerCards
	{
		public PackedStatePlayerCards (IControllerPlayingCard[] playingCards, IGuiElement[] rotateCards, 
			ISaveRectTransform[] savedRects, IGuiElement cardScale, IQueueHandAnimation handAnimations, IElementTexture[] handElements) : 
			base (playingCards, rotateCards, savedRects, cardScale, handAnimations, handElements)
		{
		}

		public override void Execute ()
		{
            SlideShowHand(() =>
            {
                DimCards();
                ShowCards();
                ShrinkCards();
			});
		}
	}
}
