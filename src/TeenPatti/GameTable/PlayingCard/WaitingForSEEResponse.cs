/*
 * Holding state whose Execute does nothing, so switching to it leaves the hand's position,
 * rotation, colours and glow exactly as the previous state set them.
 */
using BranoVex.Interface;
using TeenPatti.GameTable.Interface;
using TeenPatti.GameTable.Queue;
using BranoVex.Interface.RectTrans;
using BranoVex.Interface.Element;

namespace TeenPatti.GameTable.PlayingCard
{
	public class WaitingForSEEResponse: StateMyPlayerCards
	{	
		public WaitingForSEEResponse (IControllerPlayingCard[] playingCards, IGuiElement[] rotateCards, ISaveRectTransform[] savedRects, 
			IGuiElement cardScale, IQueueHandAnimation handAnimations, IElementTexture[] handElements) : 
		base (playingCards, rotateCards, savedRects, cardScale, handAnimations, handElements)
		{
		}

		public override void Execute ()
		{
		}
	}
}
