using System;
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.Interface;
using BranoVex.Localization;
using TeenPatti.GameTable.PlayerSeat;
using UnityEngine;

namespace TeenPatti.GameTable.Interface
{
	/// <summary>
	/// Methods take seat numbers, not seat indexes. Convert an index first with
	/// GetSeatNumberByIndex.
	/// </summary>
	[ImplementedBy(typeof(ControllerCardTable))]
	public interface IControllerCardTable : IGuiSubViewController, IGuiViewController
	{
		/// <summary>
		/// Disables the cards in front of player.
		/// </summary>
		void DisableCardsInFrontOfAllPlayers();

		/// <summary>
		/// Disables the cards in front of player.
		/// </summary>
		/// <param name="seatNumber">Seat number.</param>
		void DisableCardsInFrontOfPlayer ( int seatNumber );

		/// <summary>
		/// Disables the cards in front of player.
		/// </summary>
		/// <param name="seatNumber">Seat number.</param>
		/// <param name="cardNumber">Card number.</param>
		void DisableCardInFrontOfPlayer( int seatNumber, int cardNumber );

		/// <summary>
		/// Destroys the cards in front of all players.
		/// </summary>
		void DestroyCardsInFrontOfAllPlayers();

		/// <summary>
		/// Destroys the cards in front of player.
		/// </summary>
		/// <param name="seatNumber">Seat number.</param>
		void DestroyCardsInFrontOfPlayer ( int seatNumber );


		/// <summary>
		/// Destroys the cards in front of player.
		/// </summary>
		/// <param name="seatNumber">Seat number.</param>
		/// <param name="cardNumber">Card number.</param>
		void DestroyCardInFrontOfPlayer ( int seatNumber, int cardNumber );

		/// <summary>
		/// Disables the bet in front of all players.
		/// </summary>
		void DisableBetsInFrontOfAllPlayers ();

		/// <summary>
		/// Disables the main pot.
		/// </summary>
		void DisableMainPot ();

		/// <summary>
		/// Sets the main pot.
		/// </summary>
		void SetMainPotStatus (bool status);

		/// <summary>
		/// Deals the cards.
		/// </summary>
		/// <param name="seatData">Seat data.</param>
		void DealCards (ISeatData[] seatData);

		/// <summary>
		/// Setups the cards in front of players.
		/// </summary>
		/// <param name="seatData">Seat data.</param>
		void SetupCardsInFrontOfPlayers (ISeatData[] seatData);

		/// <summary>
		/// Updates the main pot.
		/// </summary>
		void UpdateMainPot (long updatedValue);

		/// <summary>
		/// Updates the main pot without any animations
		/// </summary>
		void UpdateMainPotWithoutAnim(long updatedValue);

		/// <summary>
		/// Shows the active players boot bet.
		/// </summary>
		/// <param name="seats">Seats.</param>
		/// <param name="betAmount">Bet amount.</param>
		void ShowActivePlayersBootBet (ISeatData[] seats, long betAmount);

		/// <summary>
		/// Rewards the player.
		/// </summary>
		/// <param name="seatNumber">Seat number.</param>
		/// <param name="winningAmount">Winning amount.</param>
		ITween RewardPlayer ( int seatNumber, long winningAmount, Action OnStart = null, Action OnComplete = null);

		/// <summary>
		/// Shows the player bet.
		/// </summary>
		/// <param name="seatNumber">Seat number.</param>
		/// <param name="betAmount">Bet amount.</param>
		void ShowPlayerBet (int seatNumber, long betAmount);

		/// <summary>
		/// Clears the game table messages.
		/// </summary>
		void ClearGameTableMessages ();

		/// <summary>
		/// Shows the table message.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="messageDuration">Message duration.</param>
		/// <param name="expireDelay">Expire delay.</param>
		void ShowTableMessage (ILocalizationText key, long messageDuration = 2000, long expireDelay = 0);

		/// <summary>
		/// Shows the new game countdown.
		/// </summary>
		void ShowNewGameCountdown ();

		/// <summary>
		/// Clears the table.
		/// </summary>
		void ClearTable ();

		/// <summary>
		/// Determines whether is my player the specified seatNumber.
		/// </summary>
		/// <returns><c>true</c> if is my player the specified seatNumber; otherwise, <c>false</c>.</returns>
		/// <param name="seatNumber">Seat number.</param>
		bool IsMyPlayer (int seatNumber);

		/// <summary>
		/// Raises the tip dealer event.
		/// </summary>
		/// <param name="seatNumber">Seat number.</param>
		void OnTipDealer (int seatNumber, int tipAmount);
	}
}
