/*
 * Layout for an in-game friend row. It shows the checkbox, info, join, status, name and picture,
 * and places the circle, info and join at this mode's offsets. Update sets the name and keeps the
 * join button only while the friend is playing a game.
 */
using BranoVex.InviteFriend;

namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public class StateItemPlayGame : StateItemInviteFriend
    {
        public StateItemPlayGame(IGuiView guiView) : base(guiView)
        {
        }

        public override void Execute()
        {
            Checkbox.SetActive(true);
            ButtonInfo.SetActive(true);
            ButtonJoin.SetActive(true);
            PlayerName.SetActive(true);
            PlayerImage.SetActive(true);
            OnlineStatus.SetActive(true);
            ButtonInviteFB.SetActive(false);
            InvitationSent.SetActive(false);
            SpriteCircle.SetActive(true);
            // Compared with the lobby layout, info sits further right (164 against 135) and join
            // sits left of it (91 against 206).
            SpriteCircle.SetLocalPositionX(-215f);
            ButtonInfo.SetLocalPositionX(164f);
            ButtonJoin.SetLocalPositionX(91f);
        }

		public override void Update(InviteFriendData data)
		{
			PlayerName.SetText(data.FriendData.Name);
			ButtonJoin.SetActive(data.FriendData.IsPlayingGame.Data);
		}
	}
}
