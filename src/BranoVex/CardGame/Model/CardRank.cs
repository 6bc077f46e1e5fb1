/*
 * Ranks are declared in ascending order, so TWO is 0, ACE is 12 and JOKER is last.
 */
namespace BranoVex.CardGame.Model
{
    public enum CardRank
    {
        TWO,
        THREE,
        FOUR,
        FIVE,
        SIX,
        SEVEN,
        EIGHT,
        NINE,
        TEN,
        JACK,
        QUEEN,
        KING,
        ACE,
        JOKER
    }
}
