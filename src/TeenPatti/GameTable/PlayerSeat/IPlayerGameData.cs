/*
 * Defines the five seat roles and the per-seat state the table reads and writes during a hand.
 */
using System;
using BranoVex.Player;

namespace TeenPatti.GameTable.PlayerSeat
{
	/// <summary>
	/// No explicit values: the local player is 0 and opponents 1 to 4, so reordering renumbers
	/// them.
	/// </summary>
	[Serializable]
	public enum TypePlayer
	{
		MY_PLAYER,
		OPP_PLAYER_0,
		OPP_PLAYER_1,
		OPP_PLAYER_2,
		OPP_PLAYER_3
	}

	public interface IPlayerGameData
	{
		bool IsSNG { get; set; }
		long LastBet { get; set; }
		bool IsSeen { get; set; }
		bool IsFolded { get; set; }
		bool IsEmpty { get; }
		byte SeatIndex { get; }
		int SeatNumber { get; }
		IPlayerStat PlayerStat { get; }
		IPlayerInfo PlayerInfo { get; }
		IPlayerImage PlayerImage { get; }
		void ResetPlayerData();
	}
}
