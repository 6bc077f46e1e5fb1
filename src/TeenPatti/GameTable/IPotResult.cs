namespace TeenPatti.GameTable
{
	/// <summary>
	/// Winnings is a single long, not one amount per winner.
	/// </summary>
	public interface IPotResult
	{
		/// <summary>
		/// Gets the seats involved.
		/// </summary>
		byte[] SeatsInvolved{ get; }

		/// <summary>
		/// Gets the pot winners.
		/// </summary>
		byte[] PotWinners{ get; }

		/// <summary>
		/// Gets the winnings for each pot winners.
		/// </summary>
		long Winnings{ get; }
	}
}
