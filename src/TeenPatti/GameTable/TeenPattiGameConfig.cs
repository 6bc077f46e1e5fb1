namespace TeenPatti.GameTable
{
	/// <summary>
	/// Removed_maxBet and Removed_potLimit stay in the interface, while MaxBet and PotLimit are
	/// longs that depend on IsLimited.
	/// </summary>
	public interface ITeenPattiGameConfig
	{
		/// <summary>
		/// Gets the amount required to join a game table.
		/// </summary>
		/// <value>The boot.</value>
		int Boot{ get; }

		/// <summary>
		/// Gets the minimum bet allowed at a hand.
		/// </summary>
		/// <value>The minimum bet.</value>
		int MinBet{ get; }

		/// <summary>
		/// REMOVED from game
		/// </summary>
		int Removed_maxBet { get; }

		/// <summary>
		/// REMOVED from game
		/// </summary>
		int Removed_potLimit { get; }

		/// <summary>
		/// Gets how long you can play before being timed out.
		/// </summary>
		/// <value>The action time.</value>
		long ActionTime{ get; }

		/// <summary>
		/// Gets the first turn delay.
		/// </summary>
		/// <value>The first turn delay.</value>
		long FirstTurnDelay{ get; }

		/// <summary>
		/// Gets the side show time.
		/// </summary>
		/// <value>The side show time.</value>
		long SideShowTime{ get; }

		/// <summary>
		/// Gets a value indicating whether this instance is limited.
		/// </summary>
		bool IsLimited{ get; }

		/// <summary>
		/// Gets the blind rounds.
		/// </summary>
		int BlindRounds{ get; }

		/// <summary>
		/// A utility function to return the max bet based on type of limit settings.
		/// </summary>
		long MaxBet { get; }

		/// <summary>
		/// A utility function to return the pot limit based on type of limit settings.
		/// </summary>
		long PotLimit { get;}

		/// <summary>
		///Returns true of AllIn option is enabled
		/// </summary>
		bool AllInEnabled { get; }

	}

	/// <summary>
	/// PACKED starts at 0 here, one lower than in GamerStatus.
	/// </summary>
	public enum TypePlayerStatus {
		
		PACKED = 0,
		SIDESHOW = 1,
		CHAAL = 2,
		BLIND = 3,
		SEEN = 4,
		TIMED_OUT = 5,
		ALL_IN = 6,
		START_GAME = 7,
		WAITING_FOR_NEXT_ROUND = 8,
		WAITING_FOR_PLAYERS = 9,
		GAME_WINNER = 10,
		GAME_LOSER = 11,
		WAITING_FOR_SEE_RESPONSE = 12
	}
}
