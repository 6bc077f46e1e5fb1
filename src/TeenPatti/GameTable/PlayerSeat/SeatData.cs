/*
 * Seat snapshot holding a seat number, a gamer status and a card array, which has three empty
 * slots by default.
 */
using System;
using BranoVex.CardGame.Model;
using BranoVex.Data;
using TeenPatti.Game.Gamer;

namespace TeenPatti.GameTable.PlayerSeat
{
	public class SeatData : ISeatData, IDataContainer
	{
		public SeatData(byte seatNumber, GamerStatus status){
			this.SeatNumber = seatNumber;
			this.PlayerStatus = status;

			Cards = new ICard[3];
		}

		public SeatData(byte seatNumber, ICard[] cards, GamerStatus status){
			this.SeatNumber = seatNumber;
			this.PlayerStatus = status;

			// Shallow copy: later changes to the caller's array do not reach this seat, but the
			// card objects themselves are shared.
			Cards = (ICard[])cards.Clone();
		}

		public SeatData ()
		{
			Cards = new ICard[3];
			PlayerStatus = GamerStatus.NONE;
		}
		ICard[] Cards { get; set; }
		public byte SeatNumber { get; set; }
		/// <summary>
		/// Returns the internal array itself, so writes to it change the seat.
		/// </summary>
		public ICard[] AllCards {get {return Cards;}}
		public GamerStatus PlayerStatus {get; set;}

		public ICard GetCard (int cardNumber)
		{
			return Cards [cardNumber];
		}

		public void SetCard (int cardNumber, ICard card)
		{
			Cards [cardNumber] = card;
		}

		public void AddUpdateListener (Action action)
		{
		}

		public void RemoveUpdateListener (Action action)
		{
		}

	}
}
