/*
 * Names the parts of one invite-friends list row.
 */
namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public enum ElementsItemInviteFriends
    {
        LabelInvitationSent, LabelPlayerName, TexturePlayerImage, ButtonFBInvite, ButtonJoin,
        ButtonInfo, SpriteOnlineStatus, Checkbox, Tick, SpriteCircle
    }
}
