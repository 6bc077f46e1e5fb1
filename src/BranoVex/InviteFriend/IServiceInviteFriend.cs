/*
 * Declares the friend-invite service. The enum selects which friend list InviteAll and Search act
 * on. ImplementedBy names TeenPattiServiceInviteFriends as the implementing type.
 */
using CmnTools.Suice;
using System;
using TeenPatti.PopupInviteFriends;

namespace BranoVex.InviteFriend
{
  [ImplementedBy(typeof(TeenPattiServiceInviteFriends))]
  public interface IServiceInviteFriend
  {
    event Action<bool> OnChangeFriendSelected;

    void InviteWhatsapp();
    void LoadFacebook();
    void LoadPlayGame();
    void LoadPlayLobby();
    bool IsFriendsSelected();
    void InviteSelectedToTable();
    void InviteAll(TypeInviteFriend type);
    void Search(string input, TypeInviteFriend type);
  }

  public enum TypeInviteFriend
  {
      INVITE_FACEBOOK,
      PLAY_WITH_FRIENDS_LOBBY,
      PLAY_WITH_FRIENDS_GAME
  }
}
