// Stands in for the Pokkt offer-wall and rewarded-video SDK. Here no campaign is ever available:
// a campaign check answers "0", coin requests fail and a video closes without being shown.
using System;

public class PokktManager
{
    static PokktManager instance;

    public static PokktManager GetInstance
    {
        get { return instance ?? (instance = new PokktManager()); }
    }

    public event Action<string> VideoCloseEvent;
    public event Action<string> VideoSkippedEvent;
    public event Action<string> VideoCompletedEvent;
    public event Action<string> VideoGratifiedEvent;
    public event Action<string> VideoDisplayedEvent;
    public event Action<string> DownloadCompletedEvent;
    public event Action<string> DownloadFailedEvent;
    public event Action<string> CoinResponseEvent;
    public event Action<string> CoinResponseWithTransIDEvent;
    public event Action<string> CoinResponseFailedEvent;
    public event Action<string> OfferWallCampaignCheckEvent;
    public event Action<string> OfferWallClosedEvent;

    public string ThirdPartyUserId { get; private set; }

    public void InitPokktListener() { }
    public void setDebug(bool debug) { }
    public void setDefaultSkipTime(int seconds) { }
    public void setAllMethodNameAndGameObject() { }

    public void setThirdPartyUserId(string userId)
    {
        ThirdPartyUserId = userId;
    }

    public void checkCampaignAvailable()
    {
        Raise(OfferWallCampaignCheckEvent, "0");
    }

    public void GetPendingCoinsFromPokket()
    {
        Raise(CoinResponseFailedEvent, "no pending coins");
    }

    public void GetFreeCoinsFromPokket()
    {
        Raise(OfferWallClosedEvent, "no offers");
    }

    public void GetVideo()
    {
        Raise(VideoCloseEvent, "no video");
    }

    public void GetVideoIncent()
    {
        Raise(VideoCloseEvent, "no video");
    }

    public void getVideoWithoutIntent()
    {
        Raise(VideoCloseEvent, "no video");
    }

    static void Raise(Action<string> handler, string message)
    {
        if (handler != null)
        {
            handler(message);
        }
    }
}
