namespace BranoVex.Interface.Common.PopupLeaderboard
{
    /// <summary>
    /// A fixed set of leaderboard periods, each with the byte rank id sent in requests: all 0,
    /// weekly 1, monthly 2, daily 3.
    /// </summary>
    public class TypeLeaderboard
    {
        public TypeLeaderboard(byte rankId)
        {
            RankId = rankId;
        }

        public static TypeLeaderboard WEEKLY = new TypeLeaderboard(1);
        public static TypeLeaderboard MONTHLY = new TypeLeaderboard(2);
        public static TypeLeaderboard DAILY = new TypeLeaderboard(3);
        public static TypeLeaderboard ALL = new TypeLeaderboard(0);

        public byte RankId { get; private set; }
    }
}
