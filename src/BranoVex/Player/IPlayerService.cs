/*
 * Service for the local player's data, seat, currency and statistics. GetLevel maps any experience
 * value to an IPlayerLevel, and GetMyLevel does the same for the local player.
 */
using TeenPatti.GameTable;
using TeenPatti.GameTable.PlayerSeat;
using TeenPatti.Leaderboard;
using TeenPatti.Network.Packets;

namespace BranoVex.Player
{
  public interface IPlayerService
  {
    IPlayerData MyPlayerData { get; }

    bool IsMyUniqueId( long uniqueId );

    int MyPlayerSeatIndex { get; }

    IPlayerLevel GetMyLevel();
    IPlayerLevel GetLevel( long experience );
    void AddPremiumCurrency( int currency );
    void AddChips( int amount );
    long GetPlayerChips();
    int GetGamesPlayed();
    int GetGamesWon();

    bool IsFBConnected();
    LeaderBoardPlayer GetLeaderboardData( LeaderboardType type );
  }
}
