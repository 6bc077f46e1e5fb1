/*
 * A singleton that groups the game and friend request services as two readonly fields.
 */
using CmnTools.Suice;

namespace BranoVex.Request
{
    [Singleton]
    public class ServiceRequest
    {
        public readonly ServiceGameRequest Game;
        public readonly ServiceFriendRequest Friend;
    }
}
