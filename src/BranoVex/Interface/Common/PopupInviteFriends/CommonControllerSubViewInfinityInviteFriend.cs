/*
 * Drives a recycled, endlessly scrolling list of invite-friend rows, backed by either a Facebook
 * friends array or an in-game friends array. Each of the three Load methods stores its array,
 * switches every existing row to the matching mode and then resets the scroll with an item count.
 * After that, LoadItem fills each row by reading the stored array at the row's index. Rows and
 * their height come from the shared pool manager. In the in-game mode the list carries one extra
 * trailing row, shown as an empty placeholder.
 */
using System;
using System.Linq;
using BranoVex.Image;
using BranoVex.Interface.Scroll;
using BranoVex.InviteFriend;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public abstract class CommonControllerSubViewInfinityInviteFriend<T, U> 
        : GuiSubViewInfinityScrollController<T, U, ControllerItemInviteFriend> 
        where T : IGuiViewController where U : IGuiSubViewController
    {
        private readonly IServiceImage serviceImage;
        private readonly IPoolManagerInviteFriend poolManager;

        /// <summary>
        /// Only one of the two arrays is read, chosen by currentType, so a Load method must run
        /// before any row is loaded; the array for the other mode can be null or stale.
        /// </summary>
        private InviteFriendData[] friends;
        private InviteFriendFBDData[] fbFriends;
        private TypeInviteFriend currentType;

        public CommonControllerSubViewInfinityInviteFriend(IGuiService guiService, IPoolManagerInviteFriend poolManager, IServiceImage serviceImage) : base(guiService)
        {
            this.poolManager = poolManager;
            this.serviceImage = serviceImage;
        }

        /// <summary>
        /// Each row comes from the pool already parented under ItemParent and enabled, so the
        /// scroll base receives ready-to-use controllers.
        /// </summary>
        protected override ControllerItemInviteFriend[] InstantiateControllers(int count)
        {
            var controllers = new ControllerItemInviteFriend[count];
            for (var i = 0; i < count; i++)
            {
                controllers[i] = poolManager.Spawn(ItemParent);
            }
            return controllers;
        }

        protected override float GetItemHeight()
        {
            return poolManager.GetItemHeight();
        }

        /// <summary>
        /// Maps a row's index onto the current data and hides rows past its end. Example in game
        /// mode with 3 friends and ResetScroll(4): indexes 0 to 2 show friends, index 3 equals
        /// friends.Length and becomes the empty placeholder, and anything higher is hidden.
        /// </summary>
        protected override void LoadItem(ControllerItemInviteFriend item)
        {
            switch (currentType)
            {
                case TypeInviteFriend.INVITE_FACEBOOK:
                    if (HasIndex(item.Index, fbFriends.Length))
                    {
                        var userInfo = fbFriends[item.Index];
                        item.SetActive(true);
                        item.UpdateData(userInfo);
                        // item.SetImage is handed over as the callback. If the row is reloaded
                        // with another user before it runs, the row's own id check discards the
                        // texture.
                        serviceImage.GetFacebookWithToken(userInfo.UserInfo, item.SetImage);
                    }
                    else
                    {
                        item.SetActive(false);
                    }
                    break;

                case TypeInviteFriend.PLAY_WITH_FRIENDS_GAME:
                    if (HasIndex(item.Index, friends.Length))
                    {
                        var friend = friends[item.Index];
                        item.SetActive(true);
                        item.UpdateData(friend);
                        // The string-id overload of SetImage is used here, and it only accepts the
                        // image while the row still holds a game friend with this Facebook id.
                        serviceImage.GetFacebook(friend.FriendData.FacebookId, item.SetImage);
                    }
                    else if (item.Index == friends.Length)
                    {
                        item.SetActive(true);
                        item.SetEmpty();
                    }
                    else
                    {
                        item.SetActive(false);
                    }
                    break;

                case TypeInviteFriend.PLAY_WITH_FRIENDS_LOBBY:
                    if (HasIndex(item.Index, friends.Length))
                    {
                        var friend = friends[item.Index];
                        item.SetActive(true);
                        item.UpdateData(friend);
                        serviceImage.GetFacebook(friend.FriendData.FacebookId, item.SetImage);
                    }
                    else
                    {
                        item.SetActive(false);
                    }
                    break;
            }
		}

        /// <summary>
        /// Bounds check: true only for 0 to length-1, so a negative index or an empty array always
        /// gives false.
        /// </summary>
        private bool HasIndex(int index, int length)
        {
            return index >= 0 && index < length;
        }

        /// <summary>
        /// The array and the mode are set before ResetScroll so that rows loaded afterwards read
        /// the new data in the new layout.
        /// </summary>
        public void LoadFacebook(InviteFriendFBDData[] fbFriendsData)
        {
	        fbFriends = fbFriendsData;
			UpdateType(TypeInviteFriend.INVITE_FACEBOOK);
            ResetScroll(fbFriendsData.Length);
        }

        public void LoadPlayGame(InviteFriendData[] friendsData)
        {
            friends = friendsData;
            UpdateType(TypeInviteFriend.PLAY_WITH_FRIENDS_GAME);
			// The +1 makes room for the trailing placeholder row that LoadItem shows when the
			// index equals friends.Length.
			ResetScroll(friendsData.Length + 1);
		}

		public void LoadPlayLobby(InviteFriendData[] friendsData)
		{
		    friends = friendsData;
		    UpdateType(TypeInviteFriend.PLAY_WITH_FRIENDS_LOBBY);
		    ResetScroll(friendsData.Length);
		}

		/// <summary>
		/// Every current row is switched to the new layout before any data arrives, so rows stay
		/// consistent even if they are not reloaded.
		/// </summary>
		private void UpdateType(TypeInviteFriend type)
        {
			currentType = type;
	        foreach (var item in Items)
		        item.UpdateType(type);
        }
	}
}
