/*
 * Read-only player fields from the network, fed to UpdatePlayerInfo and ICommonManagerPlayerData.
 */
namespace BranoVex.Player
{
  public interface IPlayerInfoPacketData
  {
    long UniqueId { get; }
    string UserName { get; }
    int AvatarId { get; }
    long Chips { get; }
    bool IsOnline { get; }
    bool IsVip { get; }
    long Exp { get; }

  }
}
