/*
 * Lobby tile kinds, valued 0 to 9 in declaration order because no values are explicit.
 */
using System;

namespace TeenPatti.Lobby.TilesConfig
{
	[Serializable]
	public enum TileTypes
	{
		PlayNow, 
		PlayVariations, 
		HowToPlay, 
		ConnectToFacebook, 
		Tournaments, 
		PrivateTable, 
		InviteFriends, 
		HighLimit, 
		CallezaContest,
		GameRequest
	}
}
