/*
 * A single shared pool that creates and hands out invite-friend row controllers.
 * InstantiateController builds a new controller and wires its three buttons once; Spawn takes a
 * controller from the pool through CloneController, parents it, resets its transform and enables
 * it. Each button action closes the invite popup, along with its own work: opening a profile,
 * joining a friend, or sending a Facebook invite.
 */
using System;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Friend;
using BranoVex.Interface.PoolManager;
using BranoVex.Network;
using BranoVex.Profile;
using BranoVex.SocialPlatforms.Facebook;
using CmnTools.Suice;
using TeenPatti.PopupInviteFriends.Interface;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupInviteFriends
{
    [Singleton]
    public class PoolManagerInviteFriend : PoolManagerItem<ControllerItemInviteFriend>, IPoolManagerInviteFriend
    {
        private readonly IGuiService guiService;
        private readonly IServiceProfile serviceProfile;
        private readonly IServiceFacebook serviceFacebook;
        private readonly IProviderMaterial providerMaterial;
        private readonly IServiceJoinFriend serviceJoinFriend;

        [Inject]
        public PoolManagerInviteFriend(IGuiService guiService, IServiceProfile serviceProfile, IServiceFacebook serviceFacebook, IConnection connection, IMappedGameDataManager gameDataManager, ITweenFactory tweenFactory, IServiceJoinFriend serviceJoinFriend, IProviderMaterial providerMaterial) : base(gameDataManager, tweenFactory)
        {
            this.guiService = guiService;
            this.serviceProfile = serviceProfile;
            this.serviceFacebook = serviceFacebook;
            this.providerMaterial = providerMaterial;
            this.serviceJoinFriend = serviceJoinFriend;
        }

        /// <summary>
        /// Scale and position are reset after parenting so that each spawned row starts from the
        /// same local transform under its new parent.
        /// </summary>
        public ControllerItemInviteFriend Spawn(Transform parent)
        {
            var controller = CloneController();
            controller.SetParent(parent);
            controller.View.ResetLocalScale();
            controller.View.ResetLocalPosition();
			controller.Enable();
	        return controller;
        }

        protected override ControllerItemInviteFriend InstantiateController(IGuiView prefabView)
        {
            var controller = new ControllerItemInviteFriend(guiService, prefabView);
            
            // The info button closes the popup before opening the chosen friend's profile.
            controller.RegisterInfoButton(friendData =>
            {
                guiService.ClosePopup<ControllerPopupInviteFriends>();
                serviceProfile.OpenFriendProfile(friendData);
            });

            controller.RegisterJoinButton(uniqueId =>
            {
                // The join request is sent before the popup closes.
                serviceJoinFriend.SendJoinFriend(uniqueId);
                guiService.ClosePopup<ControllerPopupInviteFriends>();
            });

		    controller.RegisterInviteFBButton(id =>
		    {
                serviceFacebook.InvitePlayer(id);
                // Records when the invite was sent, as a local-time string from DateTime.Now
                // stored under the Facebook id as the PlayerPrefs key.
                PlayerPrefs.SetString(id, DateTime.Now.ToString());
                guiService.ClosePopup<ControllerPopupInviteFriends>();
            });

            return controller;
        }

        /// <summary>
        /// The tag that identifies this pool's items for the base pool.
        /// </summary>
        protected override string GetPooledItemTag()
        {
            return "InviteFriend";
        }
	}
}
