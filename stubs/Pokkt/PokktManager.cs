// Stands in for the Pokkt offer-wall and rewarded-video SDK. The offer wall has no campaign: it opens (counted in
// OfferWallsShown) and closes at once, coin requests fail. No video is cached unless a test sets VideoCached before
// the SDK is set up; then the download completes there and the next video plays to its end (VideosShown).
using System;

public class PokktManager
{
    static PokktManager instance;

    /// <summary>Stand-in only: a video is downloaded when the SDK is set up.</summary>
    public static bool VideoCached;
    /// <summary>Stand-in only: the coins a finished video grants.</summary>
    public static int VideoCoins = 100;

    public static PokktManager GetInstance
    {
        get { return instance ?? (instance = new PokktManager()); }
    }

    /// <summary>Stand-in only: a new SDK with nothing cached.</summary>
    public static void Reset()
    {
        instance = null;
        VideoCached = false;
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
    public int OfferWallsShown { get; private set; }
    public int VideosShown { get; private set; }

    public void InitPokktListener() { }
    public void setDebug(bool debug) { }
    public void setDefaultSkipTime(int seconds) { }

    public void setAllMethodNameAndGameObject()
    {
        if (VideoCached)
        {
            Raise(DownloadCompletedEvent, "video cached");
        }
    }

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
        OfferWallsShown++;
        Raise(OfferWallClosedEvent, "no offers");
    }

    public void GetVideo()
    {
        PlayVideo();
    }

    public void GetVideoIncent()
    {
        PlayVideo();
    }

    public void getVideoWithoutIntent()
    {
        PlayVideo();
    }

    void PlayVideo()
    {
        if (!VideoCached)
        {
            Raise(VideoCloseEvent, "no video");
            return;
        }
        VideoCached = false;
        VideosShown++;
        Raise(VideoDisplayedEvent, "video");
        Raise(VideoCompletedEvent, "video");
        Raise(VideoGratifiedEvent, VideoCoins.ToString());
        Raise(VideoCloseEvent, "video");
    }

    static void Raise(Action<string> handler, string message)
    {
        if (handler != null)
        {
            handler(message);
        }
    }
}
