/*
 * Lists the result codes an authentication attempt can report.
 */
namespace BranoVex.Auth
{
    public enum AuthResponse
    {
        SUCCESS,
        FAILED,
        ERROR,
        BANNED,
        NOT_ACTIVE,
        FB_ACCOUNT_ALREADY_EXIST_ON_DEVICE
    }
}
