/*
 * Pool manager for invite-friend item controllers, with a Spawn that places an item under a given
 * parent transform.
 */
using CmnTools.Suice;
using UnityEngine;


namespace BranoVex.Interface.Common.PopupInviteFriends {
    [ImplementedBy(typeof(PoolManagerInviteFriend))]
    public interface IPoolManagerInviteFriend : PoolManager.IPoolManagerItem<ControllerItemInviteFriend> {
        ControllerItemInviteFriend Spawn(Transform parent);
    }
}
