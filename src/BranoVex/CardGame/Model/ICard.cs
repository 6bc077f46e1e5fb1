/*
 * One card, with a short id, a rank, a suit and a printed-joker flag.
 */
namespace BranoVex.CardGame.Model
{
    public interface ICard
    {
        short Id { get; }
        CardRank Rank { get; }
        CardSuit Suit { get; }
        bool IsPrintedJoker { get; }
    }
}
