/*
 * Two static instances serve as request kinds and are compared by reference.
 */
namespace BranoVex.Request
{
    public class TypeRequest
    {
        public static TypeRequest GameRequest = new TypeRequest();
        public static TypeRequest FriendRequest = new TypeRequest();
    }
}
