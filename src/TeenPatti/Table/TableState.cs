/*
 * Table states with implicit values: playing 0, starting 1, waiting for players 2.
 */
using System;

namespace TeenPatti.Table
{
	[Serializable]
	public enum TableState
	{
		PLAYING_GAME,
		STARTING_GAME,
		WAITING_FOR_PLAYERS
	}
}
