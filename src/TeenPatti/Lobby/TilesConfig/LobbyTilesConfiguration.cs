/*
 * Chooses which lobby menu tiles to show, and in what order, from the player's game count and
 * paying status.
 */
using Teenpatti.Interface.Views;

namespace TeenPatti.Lobby.TilesConfig
{
	public class LobbyTilesConfiguration
	{
		static ElementsSubViewMenu[] NoobConfig = new ElementsSubViewMenu[]
		{
            ElementsSubViewMenu.ButtonGameRequest,
            ElementsSubViewMenu.ButtonFacebookConnect,
            ElementsSubViewMenu.ButtonPlayNow,
            ElementsSubViewMenu.ButtonHowToPlay,
            ElementsSubViewMenu.ButtonPlayVariation,
			ElementsSubViewMenu.ButtonPlayTourney,
			ElementsSubViewMenu.ButtonPrivateTable
		};
		
		static ElementsSubViewMenu[] NotSoNoobConfig = new ElementsSubViewMenu[]
		{
			ElementsSubViewMenu.ButtonGameRequest,
			ElementsSubViewMenu.ButtonInviteFriends,
			ElementsSubViewMenu.ButtonPlayNow,
			ElementsSubViewMenu.ButtonPlayVariation,
			ElementsSubViewMenu.ButtonHighLimit,
			ElementsSubViewMenu.ButtonPlayTourney,
			ElementsSubViewMenu.ButtonPrivateTable,
			ElementsSubViewMenu.ButtonFacebookConnect
		};
		
		static ElementsSubViewMenu[] FreeProPlayerConfig = new ElementsSubViewMenu[]
		{
			ElementsSubViewMenu.ButtonGameRequest,
			ElementsSubViewMenu.ButtonPlayNow,
			ElementsSubViewMenu.ButtonPlayVariation,
			ElementsSubViewMenu.ButtonPlayTourney,
			ElementsSubViewMenu.ButtonHighLimit,
			ElementsSubViewMenu.ButtonPrivateTable
		};
		
		static ElementsSubViewMenu[] PayingPlayerConfig = new ElementsSubViewMenu[]
		{	
			ElementsSubViewMenu.ButtonGameRequest,
			ElementsSubViewMenu.ButtonPlayNow,
			ElementsSubViewMenu.ButtonPlayVariation,
			ElementsSubViewMenu.ButtonPlayTourney,
			ElementsSubViewMenu.ButtonHighLimit,
			ElementsSubViewMenu.ButtonPrivateTable
		};

		/// <summary>
		/// Paying status is checked before the game count. For example, 3 games and paying gives
		/// PayingPlayerConfig, while 3 games and not paying gives NoobConfig. At 6 through 50 games
		/// the result is NotSoNoobConfig, and from 51 on it is FreeProPlayerConfig. Each call
		/// returns the same shared static array, so a caller that edits it changes the result of
		/// every later call.
		/// </summary>
		public static ElementsSubViewMenu[] GetOrderedTiles(int gamesPlayed, bool isPayingUser)
		{
			if (isPayingUser) return PayingPlayerConfig;
			
			if (gamesPlayed <= 5) return NoobConfig;
			if (gamesPlayed <= 50) return NotSoNoobConfig;
			
			return FreeProPlayerConfig;
		}
	}
}
