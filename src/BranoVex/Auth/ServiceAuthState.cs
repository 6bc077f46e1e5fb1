/*
 * Names the three stages of the authentication service's state.
 */
namespace BranoVex.Auth
{
    public enum ServiceAuthState
    {
        Authenticated,
        Authenticating,
        WaitingForAuth
    }
}
