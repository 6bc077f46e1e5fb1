/*
 * Sends a request to join a friend identified by a unique id.
 */
using CmnTools.Suice;
using TeenPatti.Friend;

namespace BranoVex.Friend
{
    [ImplementedBy(typeof(ServiceJoinFriend))]
    public interface IServiceJoinFriend
    {
        void SendJoinFriend(long uniqueId);
    }
}
