using System;
using CmnTools.Suice;
using TeenPatti.Game;
using TeenPatti.Game.Model;
using TeenPatti.Network.Packets;

namespace TeenPatti.GameTable
{
	/// <summary>
	/// Bound through the container to ServiceGame.
	/// </summary>
	[ImplementedBy(typeof(ServiceGame))]
	public interface IServiceGame
	{
		/// <summary>
		/// Raised when the local player packs.
		/// </summary>
		event Action OnMyPlayerPacked;

		/// <summary>
		/// Sets the game config.
		/// </summary>
		/// <value>The game config.</value>
		TeenpattiGameConfig GameConfig { set; }

		/// <summary>
		/// Gets the type of the active teen patti game.
		/// </summary>
		/// <value>The type of the active game.</value>
		TeenPattiGameType ActiveGameType { get; }

		/// <summary>
		/// Clears the game table.
		/// </summary>
		void ClearGameTable();

		/// <summary>
		/// Starts a new game.
		/// </summary>
		void StartNewGame(IGameInfo gameInfo);

	}
}
