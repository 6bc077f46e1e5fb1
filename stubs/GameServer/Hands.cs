// Stand-in for the game's server: the deck, dealing and Teen Patti hand ranks.
using System;
using System.Collections.Generic;
using BranoVex.CardGame.Model;
using TeenPatti.Game;
using TeenPatti.Network.Packets;

namespace GameServer
{
    /// <summary>A seat's cards and the rank of the best three of them.</summary>
    public class Hand
    {
        public Card[] Cards;
        public TeenPattiHandType Type;
        /// <summary>Higher wins; on a muflis table the lowest three cards score highest.</summary>
        public long Score;

        public TeenpattiHand ToPacket()
        {
            return new TeenpattiHand { cards = Cards, handType = Type };
        }
    }

    public static class Hands
    {
        /// <summary>A shuffled deck; a royal table plays with tens and up only.</summary>
        public static List<Card> Deck(TeenPattiGameType type, Random random)
        {
            var deck = new List<Card>();
            for (var suit = CardSuit.SPADES; suit <= CardSuit.DIAMONDS; suit++)
            {
                for (var rank = type == TeenPattiGameType.ROYAL_TEENPATTI ? CardRank.TEN : CardRank.TWO; rank <= CardRank.ACE; rank++)
                {
                    deck.Add(new Card { suit = suit, rank = rank });
                }
            }
            for (var i = deck.Count - 1; i > 0; i--)
            {
                var j = random.Next(i + 1);
                var card = deck[i];
                deck[i] = deck[j];
                deck[j] = card;
            }
            return deck;
        }

        /// <summary>Best of four deals four cards, imagine one two (the third is the best one imagined), the rest three.</summary>
        public static Hand Deal(List<Card> deck, TeenPattiGameType type)
        {
            var count = type == TeenPattiGameType.BEST_OF_FOUR ? 4 : type == TeenPattiGameType.IMAGINE_ONE ? 2 : 3;
            var cards = deck.GetRange(0, count).ToArray();
            deck.RemoveRange(0, count);
            return Evaluate(cards, type);
        }

        public static Hand Evaluate(Card[] cards, TeenPattiGameType type)
        {
            var candidates = new List<Card[]>();
            if (cards.Length == 2)
            {
                foreach (var third in Deck(TeenPattiGameType.TEENPATTI, new Random(0)))
                {
                    candidates.Add(new[] { cards[0], cards[1], third });
                }
            }
            else
            {
                for (var a = 0; a < cards.Length; a++)
                for (var b = a + 1; b < cards.Length; b++)
                for (var c = b + 1; c < cards.Length; c++)
                {
                    candidates.Add(new[] { cards[a], cards[b], cards[c] });
                }
            }
            var muflis = type == TeenPattiGameType.MUFLIS;
            var hand = new Hand { Cards = cards, Score = long.MinValue };
            foreach (var three in candidates)
            {
                TeenPattiHandType handType;
                var score = Rank(three, out handType);
                if (muflis)
                {
                    score = -score;
                }
                if (score > hand.Score)
                {
                    hand.Score = score;
                    hand.Type = handType;
                }
            }
            return hand;
        }

        /// <summary>
        /// Trio, straight flush, straight, flush, pair, high card (TeenPattiHandType's order), then the ranks.
        /// A-K-Q is the top sequence and A-2-3 the next.
        /// </summary>
        private static long Rank(Card[] three, out TeenPattiHandType type)
        {
            var r = new[] { (int) three[0].rank, (int) three[1].rank, (int) three[2].rank };
            Array.Sort(r);
            Array.Reverse(r);
            var flush = three[0].suit == three[1].suit && three[1].suit == three[2].suit;
            var sequence = -1;
            if (r[0] == r[1] + 1 && r[1] == r[2] + 1)
            {
                sequence = 2 * r[0];
            }
            else if (r[0] == (int) CardRank.ACE && r[1] == (int) CardRank.THREE && r[2] == (int) CardRank.TWO)
            {
                sequence = 2 * (int) CardRank.ACE - 1;
            }
            long tie;
            if (r[0] == r[2])
            {
                type = TeenPattiHandType.TRIO;
                tie = r[0];
            }
            else if (sequence >= 0)
            {
                type = flush ? TeenPattiHandType.STRAIGHTFLUSH : TeenPattiHandType.STRAIGHT;
                tie = sequence;
            }
            else if (flush)
            {
                type = TeenPattiHandType.FLUSH;
                tie = (r[0] * 32 + r[1]) * 32 + r[2];
            }
            else if (r[0] == r[1] || r[1] == r[2])
            {
                type = TeenPattiHandType.PAIR;
                tie = r[1] * 32 + (r[0] == r[1] ? r[2] : r[0]);
            }
            else
            {
                type = TeenPattiHandType.OTHER;
                tie = (r[0] * 32 + r[1]) * 32 + r[2];
            }
            return (long) type * 32 * 32 * 32 + tie;
        }
    }
}
