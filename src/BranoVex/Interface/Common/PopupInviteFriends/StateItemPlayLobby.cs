/*
 * Layout for a lobby friend row. It matches the in-game layout but hides the checkbox and uses
 * different button positions. Update sets the name and shows the join button only when the
 * friend's IsPlayingGame flag is true.
 */
using BranoVex.InviteFriend;

namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public class StateItemPlayLobby : StateItemInviteFriend
    {
        public StateItemPlayLobby(IGuiView guiView) : base(guiView)
        {
        }

        public override void Execute()
        {
            ButtonJoin.SetActive(true);
            ButtonInfo.SetActive(true);
            PlayerName.SetActive(true);
            PlayerImage.SetActive(true);
            OnlineStatus.SetActive(true);
            Checkbox.SetActive(false);
            ButtonInviteFB.SetActive(false);
            InvitationSent.SetActive(false);
            SpriteCircle.SetActive(true);
            SpriteCircle.SetLocalPositionX(-215f);
            ButtonInfo.SetLocalPositionX(135f);
            ButtonJoin.SetLocalPositionX(206f);
        }

        public override void Update(InviteFriendData data)
        {
            PlayerName.SetText(data.FriendData.Name);
            // Join is hidden for friends who aren't in a game, even though Execute turned it on.
            ButtonJoin.SetActive(data.FriendData.IsPlayingGame.Data);
        }
    }
}
