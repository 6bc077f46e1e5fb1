/*
 * Opens a profile from the lobby, a friend entry or a game-table seat. ServiceProfile is the named
 * implementing type.
 */
using CmnTools.Suice;
using BranoVex.Friend;
using TeenPatti.PopupProfile;
using TeenPatti.GameTable.PlayerSeat;

namespace BranoVex.Profile
{
  [ImplementedBy (typeof (ServiceProfile))]
  public interface IServiceProfile
  {
    void OpenLobbyProfile();
    void OpenFriendProfile( IFriendData friendData );
    void OpenGameTableProfile( IPlayerGameData playerData, bool isMyPlayer );
  }
}
