using BranoVex.EventDispatcher;

namespace BranoVex.SocialPlatforms.Facebook.Event
{
    /// <summary>
    /// The Facebook login failed or was cancelled; autoLoginAsGuest picks a guest login over the
    /// login screen.
    /// </summary>
    public class EventFacebookLoginFail : DispatchedEvent
    {
        public bool autoLoginAsGuest;
    }
}
