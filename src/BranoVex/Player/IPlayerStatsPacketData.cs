/*
 * Read-only player statistics from the network, the input to UpdatePlayerStats.
 */
namespace BranoVex.Player
{
  public interface IPlayerStatsPacketData
  {
    int GamesPlayed { get; }
    long BiggestPotWon { get; }
    long BiggestChipsLevel { get; }
    int CountPacked { get; }
    int CountAllIn { get; }
    int PotsWon { get; }
    long RegistrationDate { get; }
    
  }
}
