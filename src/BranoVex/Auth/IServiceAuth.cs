/*
 * Exposes authentication status, and lets callers start authentication by type or log out.
 */
using CmnTools.Suice;

namespace BranoVex.Auth
{
    [ImplementedBy(typeof(ServiceAuth))]
    public interface IServiceAuth
    {
        bool IsAuthenticated { get; }
        bool IsAuthenticating { get; }

        void Authenticate(AuthenticationType authType);
        void Logout();
    }
}
