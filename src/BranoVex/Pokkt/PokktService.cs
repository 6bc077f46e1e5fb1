/*
 * Wraps the Pokkt SDK singleton so the game touches Pokkt only when the config enables it.
 * Initialize subscribes private handlers to the SDK's events, and those handlers keep one flag: a
 * completed download sets it, and every display, skip, close, completion, gratification or failed
 * download clears it. The three video methods forward to the SDK only while that flag is set. When
 * the profile packet arrives, the player's unique id is passed to Pokkt before pending coins and
 * campaign availability are requested.
 */
using CmnTools.Suice;
using BranoVex.Config;
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace BranoVex.Pokkt
{
	[Singleton]
    public class PokktService : InitializeDependency
    {
	    private BranoVexConfig config = null;
	    /// <summary>
	    /// Only onDownloadCompleted sets this to true. The handlers are subscribed only inside
	    /// InitializePokkt, so with Pokkt disabled the flag stays false and the video methods do
	    /// nothing.
	    /// </summary>
	    private bool _isVideoDownloaded;

        [Inject]
		public PokktService(BranoVexConfig config)
		{
			this.config = config;
		}

		public void Initialize()
		{
            if (config.PokktConfig.Enabled)
            {
                InitializePokkt();
            }
		}

		[PacketListener]
		private void OnReceiveProfilePacket(SM_PLAYER_INFO packet)
		{
			if (config.PokktConfig.Enabled)
			{
				PokktManager.GetInstance.setThirdPartyUserId(packet.info.uniqueId.ToString());
				PokktManager.GetInstance.GetPendingCoinsFromPokket();
				PokktManager.GetInstance.checkCampaignAvailable();
			}
		}

		public void GetFreeCoinsFromPokket()
		{
            if (config.PokktConfig.Enabled)
            {
				PokktManager.GetInstance.GetFreeCoinsFromPokket();
			}
		}

		/// <summary>
		/// Unlike GetFreeCoinsFromPokket, this forwards to the SDK without checking the Enabled
		/// flag.
		/// </summary>
		public void GetPendingCoinsFromPokket()
		{
			PokktManager.GetInstance.GetPendingCoinsFromPokket();
		}

		/// <summary>
		/// One video can be requested per download, because displaying, skipping or closing it
		/// clears the flag again.
		/// </summary>
		public void GetVideo()
		{
			if (_isVideoDownloaded)
			{
				PokktManager.GetInstance.GetVideo();
			}
		}

        public void GetVideoIncent()
        {
            if (_isVideoDownloaded)
            {
				PokktManager.GetInstance.GetVideoIncent();
            }
        }

        public void getVideoWithoutIntent()
        {
            if (_isVideoDownloaded)
            {
				PokktManager.GetInstance.getVideoWithoutIntent();
            }
        }

		public bool IsVideoDownloaded()
		{
			return _isVideoDownloaded;
		}

		/// <summary>
		/// Each handler is subscribed once per call, so calling this twice would run each handler
		/// twice per event.
		/// </summary>
		private void InitializePokkt()
		{
			Debug.Log("Initializing Pokkt");
            PokktManager.GetInstance.InitPokktListener();
            PokktManager.GetInstance.setDebug(Debug.isDebugBuild);
			PokktManager.GetInstance.VideoCloseEvent += onVideoClosed;
			PokktManager.GetInstance.VideoSkippedEvent += onVideoSkipped;
			PokktManager.GetInstance.VideoCompletedEvent += onVideoCompleted;
			PokktManager.GetInstance.VideoGratifiedEvent += onVideoGratified;
			PokktManager.GetInstance.VideoDisplayedEvent += onVideoDisplayed;
			PokktManager.GetInstance.DownloadCompletedEvent += onDownloadCompleted;
			PokktManager.GetInstance.DownloadFailedEvent += onDownloadFailed;
			PokktManager.GetInstance.CoinResponseEvent += onCoinResponseEvent;
			PokktManager.GetInstance.CoinResponseWithTransIDEvent += onCoinResponseWithTransIDEvent;
			PokktManager.GetInstance.CoinResponseFailedEvent += onCoinResponseFailedEvent;
			PokktManager.GetInstance.OfferWallCampaignCheckEvent += onOfferWallCampaignCheckEvent;
			PokktManager.GetInstance.OfferWallClosedEvent += onOfferWallClosedEvent;
            PokktManager.GetInstance.setDefaultSkipTime(10);
            PokktManager.GetInstance.setAllMethodNameAndGameObject();
		}

		private void onOfferWallCampaignCheckEvent(string message)
		{
			Debug.Log("Pokkt#onOfferWallCampaignCheckEvent " + message);
		}

		private void onOfferWallClosedEvent(string message)
		{
			Debug.Log("Pokkt#onOfferWallClosedEvent " + message);
		}

		private void onVideoClosed(string message)
		{
			_isVideoDownloaded = false;
			Debug.Log("Pokkt#onVideoClosed " + message);
		}

		private void onVideoSkipped(string message)
		{
			_isVideoDownloaded = false;
			Debug.Log("Pokkt#onVideoSkipped " + message);
		}

		private void onVideoCompleted(string message)
		{
			_isVideoDownloaded = false;
			Debug.Log("Pokkt#onVideoCompleted " + message);
		}

		private void onVideoGratified(string message)
		{
			// int.Parse throws a FormatException if a non-null message is not an integer.
			_isVideoDownloaded = false;
            if (message != null){
                int totalCoins = int.Parse(message);
            }
			Debug.Log("Pokkt#onVideoGratified " + message);
		}

		private void onVideoDisplayed(string message)
		{
			_isVideoDownloaded = false;
			Debug.Log("Pokkt#onVideoDisplayed " + message);
		}

		private void onDownloadCompleted(string message)
		{
			_isVideoDownloaded = true;
			Debug.Log("Pokkt#onDownloadCompleted " + message);
		}

		private void onDownloadFailed(string message)
		{
			_isVideoDownloaded = false;
			Debug.Log("Pokkt#onDownloadFailed " + message);
		}

		private void onCoinResponseEvent(string message)
		{
            if (message != null){
                int totalCoins = int.Parse(message);
            }
			Debug.Log("Pokkt#onCoinResponseEvent " + message);
		}

		private void onCoinResponseWithTransIDEvent(string message)
		{
            if (message != null){
                // Splitting on commas and spaces and dropping empty pieces turns "50, tx1" into
                // "50" and "tx1". A message with one piece makes splinted[1] throw
                // IndexOutOfRangeException.
                string[] splinted = message.Split(new char[]{',', ' '}, System.StringSplitOptions.RemoveEmptyEntries);
                int totalCoins = int.Parse(splinted[0]);
                string transId = splinted[1];
            }
			Debug.Log("Pokkt#onCoinResponseWithTransIDEvent " + message);
		}

		private void onCoinResponseFailedEvent(string message)
		{
			Debug.Log("Pokkt#onCoinResponseFailedEvent " + message);
		}
	}
}
