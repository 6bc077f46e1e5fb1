using CmnTools.Suice;
using BranoVex.Interface.Common.PopupProfile;
using TeenPatti.Store;

namespace TeenPatti.Gift
{
	/// <summary>
	/// Controller gift shop.
	/// Manages the gifts pools
	/// </summary>
	[ImplementedBy(typeof(ControllerGiftShop))]
	public interface IControllerGiftShop
	{
		/// <summary>
		/// Setup the gift data.
		/// </summary>
		void SetupGiftData(IGiftData[] gifts);

		/// <summary>
		/// Set the seat as ready for interaction.
		/// </summary>
		/// <param name="seatId">the index for the seat id.</param>
        void SetPlayerData(
          byte seatId,
          bool isMyPlayerProfile);

        /// <summary>
        /// Takes the full profile, whereas SetPlayerData for other seats takes only a seat id and a
        /// flag.
        /// </summary>
        void SetMyPlayerData(IProfileInfoData profileData);

		/// <summary>
		/// Add an active player to target selection.
		/// </summary>
		/// <param name="seatId">Seat id.</param>
		void AddActivePlayer(byte seatId);

		/// <summary>
		/// Removes the player from target selection
		/// </summary>
		/// <param name="seatId"></param>
		void RemovePlayer(byte seatId);

		/// <summary>
		/// Removes all players associated with this shop.
		/// 
		/// Normally done when destroying the shop instance.
		/// </summary>
		void RemoveAllPlayers();

		/// <summary>
		/// Takes the currency that fell short, so the message can match chips or gold.
		/// </summary>
		void ShowNotEnoughCurrency(CostType costType);
	}
}
