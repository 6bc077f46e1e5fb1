/*
 * Lobby service with a single call to leave the game; bound to ServiceLobby.
 */
using CmnTools.Suice;


namespace TeenPatti.Lobby.Service
{
	[ImplementedBy(typeof(ServiceLobby))]
	public interface IServiceLobby
	{
		void LeaveGame();
	}
}
