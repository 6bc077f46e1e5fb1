/*
 * Four suits plus a JOKER value for jokers.
 */
namespace BranoVex.CardGame.Model
{
    public enum CardSuit
    {
        SPADES,
        HEARTS,
        CLUBS,
        DIAMONDS,
        JOKER
    }
}
