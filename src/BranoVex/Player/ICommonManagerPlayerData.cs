/*
 * Builds an IPlayerData from player info and stats packet data plus a Facebook id.
 */
namespace BranoVex.Player
{
  public interface ICommonManagerPlayerData
  {
    IPlayerData Instantiate( IPlayerInfoPacketData playerInfo, IPlayerStatsPacketData playerStats, string facebookId);
  }
}
