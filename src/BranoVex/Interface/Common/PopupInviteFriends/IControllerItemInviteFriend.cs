/*
 * A pooled list row updated with a TypeInviteFriend and either of two friend data types.
 */
using BranoVex.InviteFriend;

namespace BranoVex.Interface.Common.PopupInviteFriends {

    public interface IControllerItemInviteFriend : IGuiPoolItemController
    {
        void UpdateType(TypeInviteFriend type);
        void UpdateData(InviteFriendData data);
        void UpdateData(InviteFriendFBDData data);
    }
}
