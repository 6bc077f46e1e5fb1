using BranoVex.Player;
using TeenPatti.Network.Packets;

namespace TeenPatti.Player
{
	/// <summary>
	/// Specialized for reporting an overview of the player to other players
	/// </summary>
	public interface IPublicPlayerStats: IPlayerStatsPacketData
	{
		/// <summary>
		/// The only member added to the packet stats it extends.
		/// </summary>
		TeenpattiHand BiggestHand { get; }
	}
}
