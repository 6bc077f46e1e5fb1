using System;
using CmnTools.Suice;
using BranoVex.CardGame.Model;
using BranoVex.Chat;
using BranoVex.Friend;
using BranoVex.Interface;
using BranoVex.Interface.BackManager;
using TeenPatti.Game;
using TeenPatti.Game.Model;
using TeenPatti.Gift;
using TeenPatti.GameTable.PlayerSeat;

namespace TeenPatti.GameTable.Interface
{
	/// <summary>
	/// Primary interface for the TeenPatti game table controller for looking at the world from a top down level and configuring values for the controllers below.
	/// </summary>
	[ImplementedBy( typeof(ControllerGameTable) )]
	public interface IControllerGameTable : IBackButtonHandler, IGuiViewController
	{
		/// <summary>
		/// Updates the seated players.
		/// </summary>
		/// <param name="gamePlayers">Game players.</param>
		void UpdateSeatedPlayers( IPlayerGameData[] gamePlayers );

		/// <summary>
		/// Updates the state for all players.
		/// </summary>
		/// <param name="status">Status.</param>
		void UpdateStateForAllPlayers( TypePlayerStatus status );

		/// <summary>
		/// Updates the state for player.
		/// </summary>
		/// <param name="status">Status.</param>
		/// <param name="seatIndex">Seat index.</param>
		void UpdateStateForPlayer( TypePlayerStatus status, int seatIndex );

		/// <summary>
		/// Starts the turn.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		/// <param name="activeTurnSettings">Active turn settings.</param>
		void StartTurn( int seatIndex, ActiveTurnSettings activeTurnSettings);
		
		/// <summary>
		/// Stops the timer for player.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		void StopTimerForPlayer( int seatIndex );

		/// <summary>
		/// Sets my cards.
		/// </summary>
		/// <param name="cards">Cards.</param>
		void SetMyPlayerCards( ICard[] cards );

		/// <summary>
		/// Shows the side show loser.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		void ShowSideShowLoser( int seatIndex );

		/// <summary>
		/// Shows the side show winner.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		void ShowSideShowWinner( int seatIndex );
		
		/// <summary>
		/// Sets the player cards.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		/// <param name="cards">Cards.</param>
		void SetPlayerCards( int seatIndex, ICard[] cards );
		
		/// <summary>
		/// Sets the side show cards.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		/// <param name="cards">Cards.</param>
		void SetSideShowCards( int seatIndex, ICard[] cards );
		
		/// <summary>
		/// Gets the seat number by index.
		/// </summary>
		/// <returns>The seat number by index.</returns>
		/// <param name="seatIndex">Seat index.</param>
		int GetSeatNumberByIndex(int seatIndex);

		/// <summary>
		/// Sends the gift to player.
		/// </summary>
		/// <param name="gift">Gift.</param>
		/// <param name="fromSeatId">From seat identifier.</param>
		/// <param name="toSeatId">To seat identifier.</param>
		/// <param name="giftDuration">Gift duration.</param>
		void SendGiftToPlayer( IGiftData gift, int fromSeatId, int toSeatId, int giftDuration );

		/// <summary>
		/// Sets the gift on player.
		/// </summary>
		/// <param name="gift">Gift.</param>
		/// <param name="seatId">Seat identifier.</param>
		/// <param name="giftDuration">Gift duration.</param>
		void SetGiftOnPlayer( IGiftData gift, int seatId, int giftDuration );

		/// <summary>
		/// Removes the gift.
		/// </summary>
		/// <param name="seatId">Seat identifier.</param>
		void DisableGift( int seatId );
		

		/// <summary>
		/// Clears the game table.
		/// </summary>
		void ClearGameTable();

		/// <summary>
		/// Players the timed out.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		void PlayerTimedOut( int seatIndex );

		/// <summary>
		/// Shows my player rewars.
		/// </summary>
		/// <param name="gameRewardType">Game reward type.</param>
		void ShowMyPlayerRewars( GameRewardType gameRewardType );

		/// <summary>
		/// Ons the tip dealer.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		/// <param name="amount">Amount.</param>
		void OnTipDealer( byte seatIndex, string playerName, int amount );

		/// <summary>
		/// Starts the timer for player.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		/// <param name="remainingTime">Remaining time.</param>
		/// <param name="totalTime">Total time.</param>
		void StartTimerForPlayer( int seatIndex, long remainingTime, long totalTime );


		/// <summary>
		/// Displays the invitation on first empty seat.
		/// </summary>
		/// <param name="fd">Fd.</param>
		void DisplayInviteOnFirstEmptySeat( FriendData fd );

		/// <summary>
		/// Shows the winner cards.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		void ShowWinnerCards( int seatIndex );

		/// <summary>
		/// Shows the loser cards.
		/// </summary>
		/// <param name="seatIndex">Seat index.</param>
		void ShowLoserCards( int seatIndex );

		/// <summary>
		/// Displays the chat message.
		/// </summary>
		/// <param name="chat">Chat.</param>
		void DisplayChatMessage( EventChatMessage chat);

		/// <summary>
		/// Makes sure sidehow button is not disabled over everthing - used in case when player is in sidehow fight
		/// </summary>
		void EnableSideShow ();

		/// <summary>
		/// Sets the bet amount enabled /disabled
		/// </summary>
		void SetAllPlayerBetStatus (Boolean enabled);
	}
}
