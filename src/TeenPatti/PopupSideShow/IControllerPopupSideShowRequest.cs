/*
 * Side-show request popup refreshed from the requesting player's game data.
 */
using TeenPatti.GameTable.PlayerSeat;

namespace TeenPatti.PopupSideShow
{
	public interface IControllerPopupSideShowRequest
	{
		void UpdateProfileData(IPlayerGameData requesterGameData);
	}
}
