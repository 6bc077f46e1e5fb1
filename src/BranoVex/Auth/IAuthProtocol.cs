/*
 * Sends device or access-token authentication requests, flagging whether an earlier authentication
 * happened.
 */
namespace BranoVex.Auth
{
    public interface IAuthProtocol
    {
        void SendDeviceAuthRequest(bool hasAuthedBefore);
        void SendFacebookAuthRequest(string accessToken, bool hasAuthedBefore);
    }
}
