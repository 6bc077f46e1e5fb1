/*
 * Lobby bonus button at 0 and bonus timer label at 1.
 */
using System;

namespace TeenPatti.Lobby.Interface
{
	[Serializable]
	public enum ElementsLobbyBonus
	{
		ButtonBonus = 0,
		LabelBonusTimer = 1
	}
}
