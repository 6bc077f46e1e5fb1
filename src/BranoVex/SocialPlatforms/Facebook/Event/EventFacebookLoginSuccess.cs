using BranoVex.EventDispatcher;

namespace BranoVex.SocialPlatforms.Facebook.Event
{
    /// <summary>
    /// Carries no data; the Facebook session is open and its access token can be read.
    /// </summary>
    public class EventFacebookLoginSuccess : DispatchedEvent
    {
    }
}
