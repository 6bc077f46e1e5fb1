/*
 * Player profile state. Changeable fields sit in DataContainer wrappers, while UniqueId and
 * FacebookId are plain read-only values. UpdatePlayerInfo refreshes it from IPlayerInfoPacketData.
 */
using BranoVex.Data;

namespace BranoVex.Player
{
  public interface IPlayerInfo
  {
    long UniqueId { get; }
    string FacebookId { get; }
    DataContainer<int> Gold { get; }
    DataContainer<long> Exp { get; }
    DataContainer<long> Chips { get; }
    DataContainer<long> TableChips { get; }
    DataContainer<bool> IsVip { get; }
    DataContainer<bool> IsOnline { get; }
    DataContainer<string> DisplayName { get; }

    void UpdatePlayerInfo( IPlayerInfoPacketData playerInfo);
  }
}
