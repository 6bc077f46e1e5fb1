/*
 * Lists the two ways a session can be authenticated: by device or by social account.
 */
namespace BranoVex.Auth
{
    public enum AuthenticationType
    {
        Device,
        Facebook
    }
}
