/*
 * Requests a leaderboard by a one-byte group id and a one-byte rank id. ServiceLeaderboard is the
 * named implementing type.
 */
using CmnTools.Suice;
using TeenPatti.GameTable;
using TeenPatti.Leaderboard;

namespace BranoVex.Rank
{
  [ImplementedBy (typeof (ServiceLeaderboard))]
  public interface IServiceLeaderboard
  {
    void RequestLeaderboard(byte groupId, byte rankId);
  }
}
