namespace TeenPatti.Game.Model{
	/// <summary>
	/// Seat ids are bytes, the same as in IGameInfo. Folded and Seen overlap with Status.
	/// </summary>
	public interface IGamerInfo
	{
		/// <summary>
		/// Gets the seat identifier.
		/// </summary>
		byte SeatId{ get; }

		/// <summary>
		/// Gets the maximum bet allowed without sideshow.
		/// </summary> 
		long MaxBet{ get; }
	
		/// <summary>
		/// To folder true/false.
		/// </summary>
		bool Folded{ get; }

		/// <summary>
		/// Seen true/false.
		/// </summary>
		bool Seen{ get; }

		/// <summary>
		/// Gets the gamer status.
		/// </summary>
		TeenPatti.Game.Gamer.GamerStatus Status { get; }
	}
}
