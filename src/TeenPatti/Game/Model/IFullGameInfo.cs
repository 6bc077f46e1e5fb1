using TeenPatti.Network.Packets;
namespace TeenPatti.Game.Model
{
	/// <summary>
	/// Extends IGameInfo with the live betting state of the hand in progress.
	/// </summary>
	public interface IFullGameInfo : IGameInfo
	{
		/// <summary>
		/// The total chips in pot.
		/// </summary>
		long TotalChipsInPot{ get; }

		/// <summary>
		/// The current gamer seat.
		/// </summary>
		byte CurrentGamerSeat{ get; }

		/// <summary>
		/// The current stake.
		/// </summary>
		long CurrentStake{ get; }

		/// <summary>
		/// All gamers at the table.
		/// </summary>
		GamerInfo[] Gamers{ get; }

		/// <summary>
		/// Returns true if the current stake for this table is less than the max bet param.
		/// </summary>
		/// <value><c>true</c> if bet allowed; otherwise, <c>false</c>.</value>
		bool BetAllowed{ get; }

		/// <summary>
		/// Gets the show options.
		/// </summary>
		/// <returns>The show options.</returns>
		ShowOptions GetShowOptions();

		/// <summary>
		/// Returns true if sideshow is allowed.
		/// </summary>
		/// <value><c>true</c> if side show allowed; otherwise, <c>false</c>.</value>
		bool SideShowAllowed { get; }

		/// <summary>
		/// Returns true if show is allowed.
		/// </summary>
		/// <value><c>true</c> if show allowed; otherwise, <c>false</c>.</value>
		bool ShowAllowed { get; }

		/// <summary>
		/// Returns true if any sideshow action is being prompted
		/// </summary>
		/// <returns><c>true</c>, if side show is active, <c>false</c> otherwise.</returns>
		bool IsSideShowActive();

		/// <summary>
		/// Gets the side show data.
		/// </summary>
		/// <value>The side show data.</value>
		SideShowData SideShow { get; }

		/// <summary>
		/// Gets the time out delay.
		/// </summary>
		/// <value>The time out delay.</value>
		long TimeOutDelay { get; }

	}
}
