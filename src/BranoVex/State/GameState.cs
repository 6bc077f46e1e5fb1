/*
 * Game states under the Flags attribute, each given an explicit integer value.
 */
using System;

namespace BranoVex.State
{
	[Flags]
	public enum GameState
	{
		OFFLINE = 100,
		LOBBY = 1000,
		TABLE = 10000
	}
}
