/*
 * Seat data that is also a data container, with a settable integer reward amount.
 */
using BranoVex.Data;


namespace TeenPatti.GameTable.PlayerSeat
{
	public interface IRewardData: ISeatData, IDataContainer
	{
		int RewardAmount { get; set; }
	}
}
