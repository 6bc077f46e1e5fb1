/*
 * Friends popup controller built on the shared invite behaviour. Each setup opens the
 * play-with-friends tab by default. Two public methods let callers switch tabs after opening, for
 * example ControllerPopupGeneric's invite handler, which calls SetTabInviteFriends in its
 * OpenPopup callback.
 */
using System;
using BranoVex.Friend;
using BranoVex.GameState;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupInviteFriends;
using BranoVex.Interface.Element;
using BranoVex.InviteFriend;
using TeenPatti.Interface;
using BranoVex.SocialPlatforms.Facebook;
using CmnTools.Suice;
using CmnTools.Services.Localization;

namespace TeenPatti.PopupInviteFriends.Interface
{
  [Singleton]
  public class ControllerPopupInviteFriends : CommonControllerPopupInviteFriends, IControllerPopupInviteFriends
  {
    [Inject]
    public ControllerPopupInviteFriends(IGuiService guiService, IServiceInviteFriend serviceInviteFriend, IServiceFriend serviceFriend, IServiceGameState serviceGameState, IServiceFacebook serviceFacebook, BranoVex.Auth.IServiceLogin serviceLogin)
      : base(guiService, serviceInviteFriend, serviceFriend, serviceGameState, serviceFacebook, serviceLogin)
    {
    }

    protected override void SetupInterface()
    {
      base.SetupInterface();
      // Runs after the base setup so that the default tab is chosen once the shared elements
      // exist.
      this.OnClickPlayWithFriends();
    }

    public void SetTabInviteFriends()
    {
      // Switches to the Facebook invite tab by passing false to the inherited handler.
      this.OnClickInviteFacebook(false);
    }

    public void SetTabPlayWithFriends()
    {
      this.OnClickPlayWithFriends();
    }

    public override Enum GetViewName()
    {
      return (Enum) SceneNames.ViewPopupInviteFriends;
    }
  }
}
