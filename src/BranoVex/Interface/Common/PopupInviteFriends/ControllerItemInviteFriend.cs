/*
 * One pooled row of the invite-friend list. It holds one layout state per TypeInviteFriend value
 * and hands its visibility and positions to the active state. UpdateData keeps either a Facebook
 * record or a game-friend record and clears the other, and the button and image callbacks read
 * whichever one the row holds when they run. Because handlers read fields at call time rather than
 * capturing data, they follow the row as it is recycled. The SetImage overloads drop textures
 * whose id no longer matches the row's data.
 */
using System;
using BranoVex.Interface.Element;
using BranoVex.Friend;
using BranoVex.InviteFriend;
using UnityEngine;
using Material = UnityEngine.Material;
namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public class ControllerItemInviteFriend : GuiPoolItemController, IControllerItemInviteFriend
    {
        /// <summary>
        /// The array is sized from the enum's name count and indexed by casting the enum to int, so
        /// the enum values must run from 0 without gaps.
        /// </summary>
        private readonly StateItemInviteFriend[] states = new StateItemInviteFriend[Enum.GetNames(typeof(TypeInviteFriend)).Length];

        private StateItemInviteFriend currentState;
        private InviteFriendData friendData;
        private InviteFriendFBDData facebookData;
        private IElementCheckbox checkBox;
        private IElementTexture playerImage;
        private IElementSprite onlineStatus;

        public ControllerItemInviteFriend(IGuiService guiService, IGuiView guiView) : base(guiService, guiView)
        {
        }

        public Material PlayerMaterial
        {
            private get { return View.GetElement(ElementsItemInviteFriends.TexturePlayerImage).GetComponent<UnityEngine.UI.RawImage>().material; }
            set { View.GetElement(ElementsItemInviteFriends.TexturePlayerImage).GetComponent<UnityEngine.UI.RawImage>().material = value; }
        }

        protected override void SetupInterface()
        {
            states[(int)TypeInviteFriend.INVITE_FACEBOOK] = new StateItemInviteFB(View);
            states[(int)TypeInviteFriend.PLAY_WITH_FRIENDS_GAME] = new StateItemPlayGame(View);
            states[(int)TypeInviteFriend.PLAY_WITH_FRIENDS_LOBBY] = new StateItemPlayLobby(View);

            checkBox = View.GetElement<IElementCheckbox>(ElementsItemInviteFriends.Checkbox);
            playerImage = View.GetElement<IElementTexture>(ElementsItemInviteFriends.TexturePlayerImage);
            onlineStatus = View.GetElement<IElementSprite>(ElementsItemInviteFriends.SpriteOnlineStatus);
            
            // A click flips the checkbox and writes the new value into the friend's IsSelected
            // data, which UpdateData reads back when the row is reused. This needs friendData to
            // be set; Facebook rows hide the checkbox.
            checkBox.Register(el => {friendData.IsSelected.Data = checkBox.IsSelected = !checkBox.IsSelected;});
        }

        /// <summary>
        /// The lambda reads friendData when clicked, not when registered, so the id sent is that of
        /// the friend currently shown.
        /// </summary>
        public void RegisterJoinButton(Action<long> callback)
        {
            View.GetElement<IElementButton>(ElementsItemInviteFriends.ButtonJoin).Register(
                el =>
                {
                    callback(friendData.FriendData.Id);
                });
        }

        public void RegisterInviteFBButton(Action<string> callback)
        {
            View.GetElement<IElementButton>(ElementsItemInviteFriends.ButtonFBInvite).Register(
                el =>
                {
                    callback(facebookData.UserInfo.id);
                });
        }

        public void RegisterInfoButton(Action<IFriendData> callback)
        {
            View.GetElement<IElementButton>(ElementsItemInviteFriends.ButtonInfo).Register(
                el =>
                {
                    callback(friendData.FriendData);
                });
        }

        public void UpdateType(TypeInviteFriend type)
        {
			// Picking a state also applies its layout right away.
			currentState = states[(int)type];
            currentState.Execute();
        }

        /// <summary>
        /// Execute runs first to restore the elements that SetEmpty may have hidden, and then
        /// Update fills in the Facebook fields.
        /// </summary>
        public void UpdateData(InviteFriendFBDData data)
        {
            currentState.Execute();
            facebookData = data;
            friendData = null;
            currentState.Update(data);
        }

		public void UpdateData(InviteFriendData data)
		{
			friendData = data;
			facebookData = null;
			currentState.Execute();
			// The sprite name is chosen from the friend's online flag, as "online" or "offline".
			onlineStatus.SetSpriteName(data.FriendData.Online.Data ? "online" : "offline");
		    // The checkbox is restored from the stored selection, so a recycled row doesn't show
		    // the previous friend's tick.
		    checkBox.IsSelected = data.IsSelected.Data;
			currentState.Update(data);
		}

		public void SetEmpty()
		{
			currentState.SetEmpty();
		}

        /// <summary>
        /// Ignored when the row now holds a game friend or a different Facebook user than the one
        /// the image was fetched for.
        /// </summary>
        public void SetImage(Texture image, FacebookFriend friend)
        {
            if (friendData != null || friend.id != facebookData.UserInfo.id)
                return;

            playerImage.SetTexture(image);
        }

        /// <summary>
        /// Ignored when the row now holds Facebook data or a friend with a different Facebook id.
        /// </summary>
        public void SetImage(Texture image, string facebookId)
        {
            if (facebookData != null || friendData.FriendData.FacebookId != facebookId)
                return;

            playerImage.SetTexture(image);
        }
    }
}
