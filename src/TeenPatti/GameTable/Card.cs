/*
 * Immutable card value: id, rank, suit and the printed-joker flag are set once by the constructor
 * and only read afterwards.
 */
using BranoVex.CardGame.Model;
using System;

namespace TeenPatti.GameTable
{
	public class Card : ICard {
        public Card(short id, CardRank rank, CardSuit suit, Boolean isPrintedJoker) {
			Id = id;
			Rank = rank;
			Suit = suit;
			IsPrintedJoker = isPrintedJoker;
		}

		public short Id {get; private set;}
		public CardRank Rank { get; private set; }
		public CardSuit Suit { get; private set; }
		public bool IsPrintedJoker { get; private set; }

		public override string ToString ()
		{
			// Prints as [Id:Rank:Suit] using the enum names; the joker flag is left out.
			return "[" + Id + ":" + Rank + ":" + Suit + "]";
		}
	}
}
