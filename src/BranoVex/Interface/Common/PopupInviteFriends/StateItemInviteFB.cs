/*
 * Layout for a Facebook invite row. It hides the checkbox, status, info and join controls, and
 * shows the name, picture and circle. Update shows the name and either the invitation-sent label
 * or the invite button, depending on IsInvited.
 */
using BranoVex.InviteFriend;

namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public class StateItemInviteFB : StateItemInviteFriend
    {
        public StateItemInviteFB(IGuiView guiView) : base(guiView)
        {
        }

        public override void Execute()
        {
            Checkbox.SetActive(false);
            OnlineStatus.SetActive(false);
            ButtonInfo.SetActive(false);
            ButtonJoin.SetActive(false);
            PlayerName.SetActive(true);
            PlayerImage.SetActive(true);
            SpriteCircle.SetActive(true);
            SpriteCircle.SetLocalPositionX(-247f);
            InvitationSent.SetActive(false);
            // The invite button stays hidden until Update decides between it and the sent label.
            ButtonInviteFB.SetActive(false);
        }

        public override void Update(InviteFriendFBDData data)
        {
            PlayerName.SetText(data.UserInfo.name);
            InvitationSent.SetActive(data.IsInvited);
			ButtonInviteFB.SetActive(!data.IsInvited);
        }
    }
}
