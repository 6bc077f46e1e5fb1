namespace TeenPatti.Game.Model
{
	/// <summary>
	/// Seat ids are bytes, so seat and player lists use byte arrays.
	/// </summary>
	public interface IGameInfo
	{
		/// <summary>
		/// Gets the game identifier.
		/// </summary>
		long GameId{ get; }

		/// <summary>
		/// Gets the dealer seat identifier.
		/// </summary>
		byte DealerSeatId{ get; }

		/// <summary>
		/// Gets the active players.
		/// </summary>
		/// <returns>The active players.</returns>
		byte[] GetActivePlayers();

		/// <summary>
		/// Gets the type of the game variation.
		/// </summary>
		/// <value>The type of the game variation.</value>
		TeenPattiGameType GameType{ get; }
	}
}
