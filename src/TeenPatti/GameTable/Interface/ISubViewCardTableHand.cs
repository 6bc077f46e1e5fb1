/*
 * Holds a player's playing-card controllers by index. Cards can be set singly or all three at
 * once, read back, dealt with a tween, or set up in front of a player under a parent element.
 */
using BranoVex.Animation.Tween;
using BranoVex.CardGame.Model;
using BranoVex.Interface;


namespace TeenPatti.GameTable.Interface
{
	public interface ISubViewCardTableHand
	{
		/// <summary>
		/// Set the card to the desired position
		/// </summary>
		/// <param name="card"></param>
		void SetCard(int cardNumber, IControllerPlayingCard card);
		void SetHand(IControllerPlayingCard card1, IControllerPlayingCard card2, IControllerPlayingCard card3);
		IControllerPlayingCard GetCard(int cardNumber);
		IGuiElement GetCardElement(int cardNumber);

		/// <summary>
		/// Returns the deal tween so callers can queue or chain it; the trailing flag is false when
		/// omitted.
		/// </summary>
		ITween DealCard(int cardNumber, ICard card, IGuiElement dealAnimationPosition, bool disbleOnComplete = false);
		void SetupCardInFrontOfPlayer(int cardNumber, ICard card, bool isBlind, IGuiElement parent);
		void Enable(bool status);
	}
}
