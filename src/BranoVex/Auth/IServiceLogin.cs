/*
 * Reports login status, guest mode and login type, and offers guest, social and logout actions.
 */
using CmnTools.Suice;

namespace BranoVex.Auth
{
    [ImplementedBy(typeof(ServiceLogin))]
    public interface IServiceLogin
    {
        bool IsLoggedIn { get; }
        bool IsLoggedInAsGuest { get; }
        AuthenticationType AuthType { get; }

        void Logout();
        void LoginGuest();
        void LoginFacebook();
    }
}
