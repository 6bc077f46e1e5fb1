using System;
using CmnTools.Suice;

namespace BranoVex.Friend
{
    [ImplementedBy(typeof(ServiceFriend))]
    public interface IServiceFriend
    {
        /// <summary>
        /// Raised when the friend list changes. Re-read GetFriends then.
        /// </summary>
        event Action OnFriendsUpdated;

        bool HasFriends { get; }

        /// <summary>
        /// Check this before GetFriend when the id may be gone.
        /// </summary>
        bool HasFriend(long friendId);

        FriendData GetFriend(long friendId);

        void RemoveFriend(long friendIdToRemove);

        /// <summary>
        /// WARNING: DO NOT CONTROL THE ORDER OF RETURNED FRIENDS, ON THE NEXT RETRIEVAL IT IS NOT GUARANTEED THAT THE ORDER WILL BE THE SAME.
        /// </summary>
        /// <returns>Array contaning all the friends.</returns>
        FriendData[] GetFriends();

        /// <summary>
        /// Takes the friend's id and sends them a request to play.
        /// </summary>
        void SendGameRequest(long id);
    }
}
