using System;
using CmnTools.Suice;
using TeenPatti.Game;
using TeenPatti.Game.Model;
using TeenPatti.GameTable.PlayerSeat;
using TeenPatti.Network.Packets;

namespace TeenPatti.GameTable
{
	/// <summary>
	/// Seats have both an index and a number, so the lookup methods are not interchangeable.
	/// IsMyPlayer takes a byte index.
	/// </summary>
	[ImplementedBy(typeof(ServiceGameTable))]
	public interface IServiceGameTable
	{
		/// <summary>
		/// Sets a value indicating whether the game is a reconnection game.
		/// </summary>
		/// <value><c>true</c> if is reconnected game; otherwise, <c>false</c>.</value>
		Boolean IsReconnectedGame{ set; }

		/// <summary>
		/// Gets the table identifier.
		/// </summary>
		long TableId { get; }

		/// <summary>
		/// Gets my local player's seat index.
		/// </summary>
		/// <value>My player seat index.</value>
		int MyPlayerSeatIndex{ get; }

		/// <summary>
		/// Gets the dealer data.
		/// </summary>
		/// <value>The dealer.</value>
		DealerPacketData Dealer{ get; }

		/// <summary>
		/// Determines whether is my player the specified seatIndex.
		/// </summary>
		/// <returns><c>true</c> if is my player the specified seatIndex; otherwise, <c>false</c>.</returns>
		/// <param name="seatIndex">Seat index.</param>
		Boolean IsMyPlayer( byte seatIndex );

		/// <summary>
		/// Gets the type of the teen patti game configuration.
		/// </summary>
		/// <value>The type of the teen patti game configuration.</value>
		ITeenPattiGameConfig GameConfig{ get; }

		/// <summary>
		/// Gets the seat number of the given seat index (ex: 2 returns 5)
		/// </summary>
		/// <returns>The seat number by index.</returns>
		/// <param name="seatIndex">Seat index.</param>
		int GetSeatNumberByIndex(int seatIndex);

		/// <summary>
		/// Gets the game player corresponding to the given player index.
		/// </summary>
		/// <returns>The game player by index.</returns>
		/// <param name="seatIndex">Seat index.</param>
		IPlayerGameData GetGamePlayerByIndex(byte seatIndex);

		/// <summary>
		/// Gets the game player corresponding to the given seat number.
		/// </summary>
		/// <returns>The game player by number.</returns>
		/// <param name="seatNumber">Seat number.</param>
		IPlayerGameData GetGamePlayerByNumber(int seatNumber);

		/// <summary>
		/// Resets all players data.
		/// </summary>
		void ResetAllPlayersData();

		/// <summary>
		/// Gets the stats of the current match.
		/// </summary>
		/// <value>Stats of the current match.</value>
		ActiveGameStats ActiveGameStats { get; } 	
	}
}
