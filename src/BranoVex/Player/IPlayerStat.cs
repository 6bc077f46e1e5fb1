/*
 * Player statistics in DataContainer wrappers, with RegistrationDate as a plain value.
 * UpdatePlayerStats refreshes them from IPlayerStatsPacketData, whose names differ slightly, such
 * as PotsWin versus PotsWon.
 */
using BranoVex.Data;
using TeenPatti.Network.Packets;

namespace BranoVex.Player
{
  public interface IPlayerStat
  {
    long RegistrationDate { get; }
    DataContainer<int> PotsWin { get; }
    DataContainer<int> CountAllIn { get; }
    DataContainer<int> CountPacked { get; }
    DataContainer<int> GamesPlayed { get; }
    DataContainer<TeenpattiHand> BiggestHand { get; }
    DataContainer<long> BiggestPotWin { get; }
    DataContainer<long> BiggestChipsLevel { get; }

    void UpdatePlayerStats (IPlayerStatsPacketData playerStats);
  }
}
