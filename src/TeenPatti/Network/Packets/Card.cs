/*
 * Serializes a card as two enum bytes, suit then rank, and exposes them through ICard's Rank and
 * Suit.
 */
using BranoVex.CardGame.Model;
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class Card : Packet, ICard
	{

		public CardSuit suit;
		public CardRank rank;

		public Card() : base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			suit = (CardSuit)protocol.ReadEnum(buffer, typeof(CardSuit)); 
			rank = (CardRank)protocol.ReadEnum(buffer, typeof(CardRank)); 
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) 
		{
			protocol.WriteByte(buffer, (byte)suit);
			protocol.WriteByte(buffer, (byte)rank);
		}

		/// <summary>
		/// Nothing in this class serializes or assigns Id or IsPrintedJoker, so a deserialized card
		/// always reports Id 0 and IsPrintedJoker false.
		/// </summary>
		public short Id { get; private set; }

		public CardRank Rank
		{
			get
			{
				return rank;
			}
		}
		public CardSuit Suit
		{
			get
			{
				return suit;
			}
		}
		public bool IsPrintedJoker { get; private set; }

	}
}
