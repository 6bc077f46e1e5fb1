/*
 * Maps a rank to its label by indexing RANK_LABELS with the enum's integer value, so the array
 * order must match CardRank; a value past the last entry throws IndexOutOfRangeException.
 */
namespace BranoVex.CardGame.Model
{
    /// <summary>
    /// What a rank looks like on a card.
    /// </summary>
    public static class CardRankUtil
    {
        private static readonly string[] RANK_LABELS = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A", "" };

        public static bool IsFaceCard(CardRank rank)
        {
            return rank == CardRank.JACK || rank == CardRank.QUEEN || rank == CardRank.KING;
        }

        public static string GetLabel(CardRank rank)
        {
            return RANK_LABELS[(int)rank];
        }
    }
}
