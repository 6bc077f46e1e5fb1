/*
 * Base service behind the invite-friends popup: it builds selectable lists of game friends and of
 * invitable Facebook friends, hands them to the infinity-scroll controller, filters them by name,
 * and sends invitations. Game friends get table requests for TableId through the game request
 * service. Facebook friends are invited through the Facebook service, and the time each was
 * invited is kept in PlayerPrefs under the friend id. A Load method has to run before the search,
 * invite and selection methods, since those read the arrays it fills.
 */
using System;
using System.Linq;
using BranoVex.Device;
using BranoVex.Friend;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupInviteFriends;
using BranoVex.Player;
using BranoVex.Request;
using BranoVex.SocialPlatforms.Facebook;
using UnityEngine;

namespace BranoVex.InviteFriend
{
    /// <summary>
    /// The Invitable friend should carry the details to invite via the provided channel and the service will take care of inviting
    /// by calling appropriate service.
    /// The Screen would provide the necessary listener(which is the Friend Service) to enable or disable the invite button or close the screen
    /// </summary>
    public abstract class ServiceInviteFriend
    {
        /// <summary>
        /// Days a saved Facebook invitation keeps a friend marked as invited.
        /// </summary>
        private const int DAY_BEFORE_INVITATION_SENT_REMOVED = 1;
        protected readonly IGuiService GuiService;

        private readonly IDevicePlugin devicePlugin;
        private readonly IPlayerService servicePlayer;
        private readonly IServiceFriend serviceFriend;
        private readonly IServiceFacebook serviceFacebook;
        private readonly IServiceGameRequest serviceGameRequest;
        private readonly IControllerSubViewInfinityInviteFriend scroll;

        private InviteFriendData[] friendsData;
        private InviteFriendFBDData[] fbFriendsData;

        /// <summary>
        /// Raised with true while at least one game friend is selected and false once none is.
        /// </summary>
        public event System.Action<bool> OnChangeFriendSelected;

        public ServiceInviteFriend(IGuiService guiService, IServiceFriend serviceFriend,
            IServiceFacebook serviceFacebook, IServiceGameRequest serviceGameRequest,
            IControllerSubViewInfinityInviteFriend scroll, IDevicePlugin devicePlugin, IPlayerService servicePlayer)
        {
            this.scroll = scroll;
            this.GuiService = guiService;
            this.devicePlugin = devicePlugin;
            this.servicePlayer = servicePlayer;
            this.serviceFriend = serviceFriend;
            this.serviceFacebook = serviceFacebook;
            this.serviceGameRequest = serviceGameRequest;
        }

        /// <summary>
        /// Set by subclasses and read only here, as the table sent with each game request.
        /// </summary>
        protected long TableId { private get; set; }

        public void InviteAll(TypeInviteFriend type)
        {
            if (type == TypeInviteFriend.INVITE_FACEBOOK)
            {
                // Only friends not yet marked as invited get a new timestamp; the invitation
                // itself goes to every Facebook friend in the list.
                var fbFriendsNotInvited = fbFriendsData.Where(fb => !fb.IsInvited);

                //Send invitations
                serviceFacebook.InvitePlayers(fbFriendsData.Select(fb => fb.UserInfo.id).ToArray());

                //Save invitation send date
                foreach (var fbFriend in fbFriendsNotInvited)
                {
                    // The saved value is the local time as text; IsFBFriendInvited reads it back
                    // to decide whether the invite is still fresh.
                    PlayerPrefs.SetString(fbFriend.UserInfo.id, System.DateTime.Now.ToString());
                }
            }
            else
            {
                // Game friends are all sent a request whether or not they are selected.
                foreach (InviteFriendData fd in friendsData)
                {
                    serviceGameRequest.SendRequest(TableId, fd.FriendData.Id);
                }
            }
        }

        public void Search(string input, TypeInviteFriend type)
        {
            switch (type)
            {
                case TypeInviteFriend.INVITE_FACEBOOK:
                    scroll.LoadFacebook(SearchFacebook(input));
                    break;
                case TypeInviteFriend.PLAY_WITH_FRIENDS_GAME:
                    scroll.LoadPlayGame(SearchFriends(input));
                    break;
                case TypeInviteFriend.PLAY_WITH_FRIENDS_LOBBY:
                    scroll.LoadPlayLobby(SearchFriends(input));
                    break;
            }
        }

        private InviteFriendFBDData[] SearchFacebook(string input)
        {
            InviteFriendFBDData[] data = fbFriendsData;
            string upperInput = input.ToUpper();

            // Empty input returns the full stored array; otherwise the match is a case-insensitive
            // substring test on the name, so "ver" matches "Silver".
            if (!string.IsNullOrEmpty(input))
            {
                data = data.Where(fb =>
                {
                    string playerName = fb.UserInfo.name.ToUpper();
                    return playerName.Contains(upperInput);
                }).ToArray();
            }

            return data;
        }

        private InviteFriendData[] SearchFriends(string input)
        {
            InviteFriendData[] data = friendsData;
            string upperInput = input.ToUpper();

            if (!string.IsNullOrEmpty(input))
            {
                data = data.Where(friend =>
                {
                    string playerName = friend.FriendData.Name.ToUpper();
                    return playerName.Contains(upperInput);
                }).ToArray();
            }

            return data;
        }

        public void LoadFacebook()
        {
            RefreshFBFriends();

            scroll.LoadFacebook(fbFriendsData);
        }

        public void LoadPlayGame()
        {
            RefreshFriends();

            scroll.LoadPlayGame(friendsData);
        }

        public void LoadPlayLobby()
        {
            RefreshFriends();

            scroll.LoadPlayLobby(friendsData);
        }

        public void InviteSelectedToTable()
        {
            // Only friends whose flag is true get a request.
            var friends = friendsData.Where(f => f.IsSelected.Data);
            foreach (InviteFriendData fd in friends)
            {
                serviceGameRequest.SendRequest(TableId, fd.FriendData.Id);
            }
        }

        private void RefreshFriends()
        {
            IFriendData[] data = serviceFriend.GetFriends();

            friendsData = new InviteFriendData[data.Length];
            for (var i = 0; i < data.Length; i++)
            {
                InviteFriendData friend = new InviteFriendData(data[i]);
                // Each new entry is subscribed here, so toggling any friend's flag reports the
                // overall selection state through OnChangeFriendSelected.
                friend.IsSelected.OnUpdatedEvent += OnFriendSelected;
                friendsData[i] = friend;
            }
        }

        private void OnFriendSelected(bool isSelected)
        {
            OnChangeFriendSelected(this.IsFriendsSelected());
        }

        public bool IsFriendsSelected()
        {
            // True when any friend is selected; an empty list gives false.
            return !this.friendsData.ToList().TrueForAll(f => !f.IsSelected.Data);
        }

        private void RefreshFBFriends()
        {
            serviceFacebook.GetFacebookInvitableFriends(friends =>
            {
                // The array is rebuilt inside the callback passed to the Facebook service, so its
                // contents follow that callback rather than this call.
                fbFriendsData = new InviteFriendFBDData[friends.Count];
                for (var i = 0; i < friends.Count; i++)
                {
                    fbFriendsData[i] = new InviteFriendFBDData(friends[i], IsFBFriendInvited(friends[i].id));
                }
            });
        }

        private bool IsFBFriendInvited(string id)
        {
            var isInvited = false;

            string timeStr = PlayerPrefs.GetString(id, string.Empty);
            if (!string.IsNullOrEmpty(timeStr))
            {
                // An entry counts for one day: saved at 10:00, it is still an invite at 09:59 the
                // next day; from 10:00 on, the key is deleted and the friend shows as not invited.
                DateTime savedTime = Convert.ToDateTime(timeStr).AddDays(DAY_BEFORE_INVITATION_SENT_REMOVED);
                if (System.DateTime.Now.CompareTo(savedTime) >= 0)
                {
                    PlayerPrefs.DeleteKey(id);
                }
                else
                {
                    isInvited = true;
                }
            }

            return isInvited;
        }

        public void InviteWhatsapp()
        {
            string whatsapp = ("Join me in 3-Patti! http://game.example/teenpatti");
            // Escapes the message for a URI but turns encoded spaces back into plain spaces.
            string messageEncoded = Uri.EscapeUriString(whatsapp).Replace("%20", " ");

            devicePlugin.SendWhatsAppMessage(messageEncoded, null);
        }
    }
}
