using System;

namespace BranoVex.Tapjoy{
	/// <summary>
	/// A service for interactions with Tapjoy
	/// </summary>
	public interface ITapjoyService{
		/// <summary>
		/// Invoked when Tapjoy checks for the latest Ad status
		/// </summary>
		event Action<Boolean> OnAdsViewUpdated;

		/// <summary>
		/// Sets the tapjoy user id.
		/// </summary>
		/// <param name="userId">User identifier.</param>
		void SetTapjoyUserId (object userId);

		/// <summary>
		/// Displays the Tapjoy offer wall
		/// </summary>
		void ShowOfferWall();

		/// <summary>
		/// Displays the Tapjoy ad
		/// </summary>
		void ShowAdvertisement ();
	}
}
