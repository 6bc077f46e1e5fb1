/*
 * Groups a player's info, statistics and image under one read-only object.
 */
namespace BranoVex.Player
{
  public interface IPlayerData
  {
    IPlayerInfo PlayerInfo { get; }
    IPlayerStat PlayerStat { get; }
    IPlayerImage PlayerImage { get; }

  }
}
